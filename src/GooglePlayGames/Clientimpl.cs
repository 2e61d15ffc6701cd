using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames {
    /// <summary>
    /// Reports progress for the given id as a double. The callback receives a bool result.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    /// <summary>
    /// Platform-specific access to the game services client, token client, player stats and
    /// configuration.
    /// </summary>
    internal interface IClientImpl {
        /// <summary>
        /// Returns the TokenClient instance.
        /// </summary>
        /// <param name="playerId"> the current/last playerid used to generate this token.</param> 
        /// <param name="reset">If set to <c>true</c> reset.</param>
        TokenClient CreateTokenClient(string playerId, bool reset);

        /// <summary>
        /// Fetches player stats, returning them via the provided callback.
        /// </summary>
        /// <param name="apiClientPtr">Pointer to the Native GameServices APIClient</param>
        /// <param name="callback">Callback.</param>
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        PlatformConfiguration CreatePlatformConfiguration();
    }

    internal interface TokenClient {
        /// <summary>
        /// Start fetching data then call back with the discovered email.
        /// </summary>
        /// <param name="callback">Reports asynchronous result.</param>
        void GetEmail(Action<CommonStatusCodes, string> callback);

        /// <summary>
        /// Gets the OAuth 2.0 access token for the player. If the player has not authorized
        /// this app, null will be returned.
        /// </summary>
        /// <returns>The access token.</returns>
        string GetAccessToken();

        /// <summary>
        /// Synchronous counterpart of the callback-based GetEmail above.
        /// </summary>
        string GetEmail();

        /// <summary>
        /// Gets the Id.Token and passes it to the callback.
        /// </summary>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Stores the rationale if sigin without explicit request.
        /// </summary>
        /// <param name="rationale">the reasoning why the signin was requested</param>
        void SetRationale(string rationale);
    }
}

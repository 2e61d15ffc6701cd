using GoogleMobileAds.Api;
using System.Collections.Generic;

namespace GoogleMobileAds.Common {
    /// <summary>
    /// Keys for GetImageByteArray and GetText come from GetAvailableAssetNames.
    /// </summary>
    internal interface ICustomNativeTemplateClient {
        // Get the template ID for this ad.
        string GetTemplateId();

        // Get the byte array containing the image data for given key name.
        byte[] GetImageByteArray(string key);

        // Get the names for all the available image and string assets.
        List<string> GetAvailableAssetNames();

        // Get the string value for a given asset name.
        string GetText(string key);

        // Perform click action for a given asset.
        void PerformClick(string assetName);

        // Record impression for this ad.
        void RecordImpression();
    }
}

// Stand-in for the Google Play Games types that src/GooglePlayGames and src/Com name but do not declare; empty.
namespace GooglePlayGames.BasicApi {
	public enum CommonStatusCodes {
	}

	public class PlayerStats {
	}
}

namespace GooglePlayGames.Native.PInvoke {
	public class PlatformConfiguration {
	}
}

namespace Com.Google.Android.Gms.Common.Api {
	public class GoogleApiClient {
	}

	public class PendingResult<R> {
	}

	public class Status {
	}
}

namespace Com.Google.Android.Gms.Games.Stats {
	public class Stats_LoadPlayerStatsResultObject {
	}
}

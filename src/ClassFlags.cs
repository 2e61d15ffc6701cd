/// <summary>
/// Build settings and debug switches, read across the game; the settings slider flips some of them
/// at run time.
/// </summary>
public static class ClassFlags {
	public static bool IsKids = false;
	public static bool IsEasyLevels = false;
	public static bool IsOpenAllLevels = false;
	public static bool IsShowDebug = false;
	public static bool IsShowAdsInMainMenu = true;
	public static bool IsShowAdsInInterLevels = true;
	public static bool IsNextLevelWithNoSelector = false;
	public static bool IsShowNextInPause = false;
	public static bool IsWaitLoadAdsInLoading = false;
	public static bool IsLoadBatch = true;

	public static int CountLevels = 60;
	public static int LevelStartShowAds = 3;
	public static int StepShowAdsInterLevel = 3;

	public static string version = "1.0";
	public static string build = "1";

	/// <summary>
	/// Sets what kids mode implies: no ads, no offers, easy levels.
	/// </summary>
	public static void INIT_KIDS(){
		IsShowAdsInMainMenu = !IsKids;
		IsShowAdsInInterLevels = !IsKids;
		IsLoadBatch = !IsKids;
		IsEasyLevels = IsKids;
	}
}

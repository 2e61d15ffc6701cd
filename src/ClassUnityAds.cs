/*
 * Shows the rewardedVideo Unity Ads placement only when an ad is ready and otherwise does nothing.
 * A finished ad in the default mode adds 1000 coins. In skip mode, a finished ad sets
 * IsWasUnityAd, wins the current level through the skip path and grants the skip achievement. A
 * skipped or failed ad only logs, in either mode.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ClassUnityAds : MonoBehaviour {

	/// <summary>
	/// This is static and is not cleared here; it is set only after a finished skip-mode ad.
	/// </summary>
	public static bool IsWasUnityAd = false;

	public static void ShowVideoAd(bool isSkip = false) {
		if (Advertisement.IsReady()) {
			ShowOptions options;
			if (isSkip) {
				options = new ShowOptions { resultCallback = SkipResult };
            } else {
				options = new ShowOptions { resultCallback = RewardResult };
			}
			print("ClassUnityAds ShowVideoAd isSkip=" + isSkip);
			Advertisement.Show("rewardedVideo", options);
		}
	}

	public static void RewardResult(ShowResult result) {
		switch (result) {
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				ClassCoins.Instance.addCoins(1000);
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}
	public static void SkipResult(ShowResult result) {
		switch (result) {
			case ShowResult.Finished:
				UnityEngine.Debug.Log("ClassLevelMenu The ad was successfully shown!!!");
				IsWasUnityAd = true;
				ClassLevelController.LevelController.levelWinFromSkip();
				ClassAchievements.MakeAchiByName(ClassAchievements.SKIP_LEVEL);
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}
}

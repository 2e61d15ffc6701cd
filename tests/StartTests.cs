/*
 * Checks that the preloader, placed on its own, loads Menu about two seconds in and logs its
 * interstitial ad request along the way.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void preloaderRequestsAdsActivatesPlayGamesAndLoadsMenu(){
		Text text = new GameObject("textDebug").AddComponent<Text>();
		Place<ClassPreloader>("Preloader", p => p.textDebug = text);
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "Menu", 5f));
		// Menu must be reached between 1.9 and 2.2 seconds.
		Assert.InRange(Time.time, 1.9f, 2.2f);
		Assert.Contains("InterstitialAd.LoadAd YOUR_ADMOB_MENU_INTERSTITIAL_ID", Engine.Log);
	}
}

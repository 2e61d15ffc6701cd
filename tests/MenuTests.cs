/*
 * Tests for the menu scenes, the settings slider, achievements and leaderboards, interstitial ads,
 * outbound links and music, driven through the game's own click handlers. Most tests set
 * PlayerPrefs or ClassFlags, place a scene object through the helpers below, call a handler, and
 * then assert on the recorded side effects: PlayerPrefs values, InterstitialAd.Shown, Engine.Log
 * lines, PlayGamesPlatform.Instance.Steps and Scores, Analytics.Sent and the audio mixer. The
 * order of setup matters. Flags and prefs are written before launch() or placeMenu() whenever the
 * test expects the menu to read them on start.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Ad unit id that the menu interstitial is expected to use, in InterstitialAd.Shown and in the
	/// LoadAd log line.
	/// </summary>
	const string MenuAd = "YOUR_ADMOB_MENU_INTERSTITIAL_ID";
	/// <summary>
	/// Ad unit id that the between-levels interstitial is expected to use.
	/// </summary>
	const string LevelAd = "YOUR_ADMOB_LEVEL_INTERSTITIAL_ID";

	/// <summary>
	/// Starts the game from the preloader and waits up to 5 seconds for the Menu scene to become
	/// active; the preloader gets its own textDebug Text so it has a target for debug output.
	/// </summary>
	static void launch(){
		Place<ClassPreloader>("Preloader", p => p.textDebug = new GameObject("textDebug").AddComponent<Text>());
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "Menu", 5f));
		PlaceCamera();
	}

	/// <summary>
	/// Places the main menu canvas with its own textDebug Text and lets it run one Frames() call
	/// before handing it back.
	/// </summary>
	static ClassCanvasMainMenu placeMenu(){
		ClassCanvasMainMenu menu = Place<ClassCanvasMainMenu>("Canvas", m => m.textDebug = new GameObject("textDebug").AddComponent<Text>());
		Frames();
		return menu;
	}

	/// <summary>
	/// Opens the settings slider from a fresh main menu; 60 frames are given so the slider has
	/// settled before it is looked up.
	/// </summary>
	static ClassSliderSettings openSettings(){
		placeMenu().onClickSettings();
		Frames(60);
		return Object.FindObjectOfType<ClassSliderSettings>();
	}

	/// <summary>
	/// True if the named scene becomes active within 2 seconds.
	/// </summary>
	static bool loaded(string scene){
		return Engine.RunUntil(() => SceneManager.GetActiveScene().name == scene, 2f);
	}

	/// <summary>
	/// Reads an exposed parameter of the shared game mixer in decibels, for example -80 for a muted
	/// channel.
	/// </summary>
	static float mixer(string name){
		float value;
		ClassSound.Mixer.GetFloat(name, out value);
		return value;
	}

	// Loads a level scene, places its level menu and finishes the level: the complete slider runs until it stops in the centre.
	static void completeLevel(int level){
		// Loads by build index with zero fade times, then waits up to 1 second for that index to
		// be active before the level menu is set up.
		AutoFade.LoadLevelByInd(level, 0f, 0f, Color.black);
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == level, 1f));
		PlaceCamera();
		// NumLevel and the level menu's number are both set to this level before the completion
		// slider opens.
		ClassLevelController.NumLevel = level;
		ClassLevelMenu.ShowNumLevel(level);
		ClassLevelMenu.m_Instance.showSliderCompleteLevel();
		Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<ClassSliderCompleteLevel>()?.isStopedInCenterWas == true, 5f));
	}

	[Fact]
	public void kidsFirstLaunchOpensLevelsFrom2AndLaterLaunchesKeepProgress(){
		// Kids mode and a stale no-skip mark on level 5 are set before the first launch, so that
		// the kids setup is seen to clear the mark.
		ClassFlags.IsKids = true;
		PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + 5, 1);
		launch();
		// Range(2, CountLevels - 1) covers levels 2 through CountLevels; with 10 levels that is
		// levels 2 to 10, nine entries.
		Assert.All(Enumerable.Range(2, ClassFlags.CountLevels - 1), i => {
			Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + i));
			Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + i));
			Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel + i));
		});
		// A default of -1 shows that the key was never written: level 1 is not marked passed, and
		// no level after the last is opened.
		Assert.Equal(-1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 1, -1));
		Assert.Equal(-1, PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + (ClassFlags.CountLevels + 1), -1));
		Assert.True(ClassFlags.IsEasyLevels);
		// A second launch must not redo the kids setup, so a level reset to unpassed stays at 0.
		PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + 7, 0);
		launch();
		Frames();
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 7));
	}

	[Fact]
	public void mainMenuSetsCurrentLevelPlaysMusicAndOpensSliders(){
		ClassCanvasMainMenu menu = placeMenu();
		// A fresh main menu stores 1 as the current level.
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel));
		AudioSource music = Object.FindObjectOfType<ClassMusic>().GetComponent<AudioSource>();
		Assert.Equal("Sounds/Menus/musMenu", music.clip.name);
		Assert.True(music.isPlaying);
		menu.onClickSettings();
		menu.onClickSocial();
		Frames(60);
		Assert.True(Object.FindObjectOfType<ClassSliderSettings>().isStopedInCenterWas);
		Assert.True(Object.FindObjectOfType<ClassSliderSocial>().isStopedInCenterWas);
		// Time stops while the settings and social sliders are open.
		Assert.Equal(0f, Time.timeScale);
	}

	[Theory]
	[InlineData("onClickPlay", "Selector", "")]
	[InlineData("onClickShop", "Shop", "REMOVEADS")]
	[InlineData("onClickWardrobe", "Shop", "WARDROBE")]
	public void mainMenuButtonsLoadTheirScene(string handler, string scene, string shopTab){
		// SendMessage calls the handler by its name. Play leaves the shop tab key empty, while
		// Shop and Wardrobe store the tab the shop should open on.
		placeMenu().SendMessage(handler);
		Assert.True(loaded(scene));
		Assert.Equal(shopTab, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN));
	}

	[Fact]
	public void signedInMenuReportsScoreAndLevelStepsAndShowsBoards(){
		PlayGamesPlatform.Activate();
		ClassCanvasMainMenu menu = placeMenu();
		Assert.True(Social.localUser.authenticated);
		// Three eaten acorns give a high score of 3 and 3 steps on every multi-step achievement.
		for(int i = 0; i < 3; i++){
			ClassAcorn.AddCountEated();
		}
		ClassAchievements.UpdateAchievementsAndLeaderboards();
		PlayGamesPlatform play = PlayGamesPlatform.Instance;
		Assert.Equal(3, play.Scores[ClassAchievements.HIGHSCORES]);
		// Only achievements with more than one step receive step updates; their ids must match the
		// sent keys exactly, in any order.
		Assert.Equal(ClassAchievements._achievements.Where(a => a.steps > 1).Select(a => a.id).OrderBy(id => id), play.Steps.Keys.OrderBy(id => id));
		Assert.All(play.Steps.Values, steps => Assert.Equal(3, steps));
		menu.onClickLeaderboard();
		menu.onClickAchievements();
		Assert.Contains("PlayGamesPlatform.ShowLeaderboardUI " + ClassAchievements.HIGHSCORES, Engine.Log);
		Assert.Contains("PlayGamesPlatform.ShowAchievementsUI", Engine.Log);
	}

	[Fact]
	public void signedOutSendsNothingAndTheLevelCountIsReportedOnceAfterLogin(){
		// Nothing is activated or signed in yet, so the updates, the achievement and the
		// leaderboard click that follow must send nothing.
		ClassCanvasMainMenu menu = placeMenu();
		ClassAcorn.AddCountEated();
		ClassAcorn.AddCountEated();
		ClassAchievements.UpdateAchievementsAndLeaderboards();
		ClassAchievements.MakeAchiByName(ClassAchievements.SKIP_LEVEL);
		PlayGamesPlatform.Activate();
		ClassLinks.ClickLeaderboard();
		PlayGamesPlatform play = PlayGamesPlatform.Instance;
		Assert.Empty(play.Steps);
		Assert.Empty(play.Scores);
		Assert.DoesNotContain(Engine.Log, line => line.StartsWith("PlayGamesPlatform.ShowLeaderboardUI"));
		menu.onClickLogin();
		Assert.True(Social.localUser.authenticated);
		ClassAcorn.AddCountEated();
		ClassAchievements.UpdateAchievementsAndLeaderboards();
		ClassAchievements.UpdateAchievementsAndLeaderboards();
		// The first achievement reads 3, which is the two acorns eaten before login plus one
		// after. The second update must not add them again, and the per-level counter is left at
		// 0.
		Assert.Equal(3, play.Steps[ClassAchievements._achievements[0].id]);
		Assert.Equal(0, ClassAcorn.CountAcornsEatedOnLevelForAchi);
	}

	[Fact]
	public void achievementByNameReportsOnlyItsOwnEntry(){
		// Signs in with an empty callback, so the reports that follow reach the platform.
		PlayGamesPlatform.Activate().localUser.Authenticate(ok => {});
		// An unknown name reports nothing.
		ClassAchievements.MakeAchiByName("NO_SUCH_ACHIEVEMENT");
		Assert.Empty(PlayGamesPlatform.Instance.Steps);
		ClassAchievements.MakeAchiByName(ClassAchievements.USE_WARDROBE);
		KeyValuePair<string, int> sent = Assert.Single(PlayGamesPlatform.Instance.Steps);
		// The id expected for USE_WARDROBE, reported as complete with 100 and marked made in the
		// local list.
		Assert.Equal("CgkI0b6ip4sSEAIQCg", sent.Key);
		Assert.Equal(100, sent.Value);
		Assert.True(ClassAchievements.GetLocalAchiByID(sent.Key).isMade);
		// Looking up an unknown id returns null.
		Assert.Null(ClassAchievements.GetLocalAchiByID("NO_SUCH_ID"));
	}

	[Fact]
	public void kidsScoresGoToTheKidsBoardNamedOnce(){
		ClassFlags.IsKids = true;
		PlayGamesPlatform.Activate().localUser.Authenticate(ok => {});
		ClassAchievements.UpdateAchievementsAndLeaderboards();
		ClassAchievements.UpdateAchievementsAndLeaderboards();
		// Two updates in kids mode send one score, whose board id carries the kids suffix only
		// once.
		Assert.Equal("CgkI0b6ip4sSEAIQAA_kids", Assert.Single(PlayGamesPlatform.Instance.Scores).Key);
	}

	[Fact]
	public void settingsSliderShowsHiddenButtonsAfterFourTapsSavesDebugAndMutes(){
		ClassSliderSettings settings = openSettings();
		Assert.True(settings.textVersion.gameObject.activeSelf);
		// The version text is "v-" followed by ClassFlags.version.
		Assert.Equal("v-" + ClassFlags.version, settings.textVersion.text);
		settings.click_1();
		settings.click_2();
		settings.click_3();
		// Three taps keep the hidden buttons hidden, and the fourth tap reveals both debug and
		// clear.
		Assert.False(settings.butDebug.gameObject.activeSelf);
		settings.click_4();
		Assert.True(settings.butDebug.gameObject.activeSelf);
		Assert.True(settings.butClear.gameObject.activeSelf);
		ClassButMusic music = Object.FindObjectOfType<ClassButMusic>();
		music.OnPointerClick(null);
		Object.FindObjectOfType<ClassButSound>().OnPointerClick(null);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassButMusic.IS_MUSIC_OFF));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassButSound.IS_SOUND_OFF));
		// Muting music and sounds drives both mixer volumes to -80 and stores 1 in each pref.
		Assert.Equal(-80f, mixer("musicValume"));
		Assert.Equal(-80f, mixer("soundsValume"));
		Assert.Same(music.spriteOff, music.GetComponent<Image>().overrideSprite);
		settings.clickShowDebug();
		Assert.True(ClassFlags.IsShowDebug);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassSliderSettings.SHOW_DEBUG));
		Frames(60);
		// A Unity object compares as false once it is destroyed, so this asserts that the slider
		// has closed itself and that time runs again.
		Assert.False(settings);
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData("clickOpenAllLevels", "IsOpenAllLevels")]
	[InlineData("clickMakeEasy", "IsEasyLevels")]
	[InlineData("clickNoAdsInLevel", "IsShowAdsInInterLevels")]
	[InlineData("clickNextLevelNoSelector", "IsNextLevelWithNoSelector")]
	[InlineData("clickNextInPause", "IsShowNextInPause")]
	public void settingsFlagButtonsFlipTheirFlagAndClose(string handler, string flag){
		// The flag is read by reflection by its name, so it must be a public static bool on
		// ClassFlags; the test compares it against the value it had before the menu opened.
		FieldInfo field = typeof(ClassFlags).GetField(flag);
		bool was = (bool)field.GetValue(null);
		ClassSliderSettings settings = openSettings();
		settings.SendMessage(handler);
		Assert.Equal(!was, field.GetValue(null));
		Frames(60);
		Assert.False(settings);
	}

	[Fact]
	public void savedMuteIsAppliedByTheMenuAndShownAndUndoneByItsButton(){
		// Music is muted in prefs before the menu opens, so the menu must apply it to the mixer
		// and the button sprite while sounds stay at 0 dB.
		PlayerPrefs.SetInt(ClassButMusic.IS_MUSIC_OFF, 1);
		ClassSliderSettings settings = openSettings();
		Assert.Equal(-80f, mixer("musicValume"));
		Assert.Equal(0f, mixer("soundsValume"));
		ClassButMusic music = Object.FindObjectOfType<ClassButMusic>();
		ClassButSound sound = Object.FindObjectOfType<ClassButSound>();
		Assert.Same(music.spriteOff, music.GetComponent<Image>().overrideSprite);
		Assert.Same(sound.spriteOn, sound.GetComponent<Image>().overrideSprite);
		// A click on a non-interactable button must leave the pref unchanged, and the next click,
		// made while it is interactable, unmutes it.
		music.but.interactable = false;
		music.OnPointerClick(null);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassButMusic.IS_MUSIC_OFF));
		music.but.interactable = true;
		music.OnPointerClick(null);
		Assert.Equal(0, PlayerPrefs.GetInt(ClassButMusic.IS_MUSIC_OFF));
		Assert.Equal(0f, mixer("musicValume"));
	}

	[Fact]
	public void clearProgressZeroesProgressCoinsAndWardrobeThenOpensSelector(){
		// Each key is set to 7, a non-zero value, so that clearing can be seen to zero every one,
		// including purchases and coins.
		string[] keys = { ClassIconLevel.OpenLevel + 5, ClassIconLevel.PassedLevel + 5, ClassIconLevel.MaxScoreLevel + 5,
			ClassIconLevel.NumCurrentLevel, ClassCoins.SAVE_COINS, ClassIconSliderWardrobe.WINTER + ClassIconSliderWardrobe.IS_BUY,
			ClassAcorn.COUNT_EATED_ACORNS, ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY };
		foreach(string key in keys){
			PlayerPrefs.SetInt(key, 7);
		}
		ClassFlags.IsOpenAllLevels = true;
		openSettings().onClickClearProgress();
		Frames(60);
		// Confirming the clear loads the Selector scene and turns IsOpenAllLevels off.
		Object.FindObjectOfType<ClassSliderClearProgress>().clickOk();
		Assert.True(loaded("Selector"));
		Assert.All(keys, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
		Assert.False(ClassFlags.IsOpenAllLevels);
	}

	[Fact]
	public void interstitialShowsInMenuThenAfterEveryThirdCompletedLevel(){
		launch();
		placeMenu();
		Assert.Equal(new[]{ MenuAd }, InterstitialAd.Shown);
		List<int> shown = new List<int>();
		// Completing levels 3 to 8 gives level-ad counts 0, 0, 1, 1, 1, 2. The first ad comes
		// after level 5, the next after level 8, which is every third completion; the menu ad
		// stays at one.
		for(int level = 3; level <= 8; level++){
			completeLevel(level);
			shown.Add(InterstitialAd.Shown.Count(id => id == LevelAd));
		}
		Assert.Equal(new[]{ 0, 0, 1, 1, 1, 2 }, shown);
		Assert.Single(InterstitialAd.Shown, id => id == MenuAd);
	}

	[Fact]
	public void menuAdShowsOnlyOnceWhereverItIsAskedFor(){
		launch();
		// The menu ad is asked for from the preloader, two main menus and a selector menu. It must
		// be loaded once and shown once.
		ClassPreloader.TestIsAdInMenuLoaded(null, 3);
		placeMenu();
		Place<ClassSelectorCanvasMenu>("Canvas");
		ClassPreloader.TestIsAdInMenuLoaded(null, 3);
		ClassPreloader.showAdMobeInMainMenu();
		placeMenu();
		Frames(60);
		Assert.Single(InterstitialAd.Shown);
		Assert.Single(Engine.Log, line => line == "InterstitialAd.LoadAd " + MenuAd);
	}

	[Fact]
	public void levelAdWaitsForTheStartLevelAndSkipsALevelWithAUnityAd(){
		// The inter-level counter is filled to the step count, so only the level check and the
		// Unity-ad check can still stop the ad.
		ClassLevelMenu.ShowNumLevel(ClassFlags.LevelStartShowAds);
		ClassPreloader.AddCountInterLevelHappened(ClassFlags.StepShowAdsInterLevel);
		// A level below LevelStartShowAds shows nothing.
		ClassPreloader.showAdMobeAfterLevel(ClassFlags.LevelStartShowAds - 1);
		Assert.Empty(InterstitialAd.Shown);
		// After the level menu shows a Unity ad, the level ad is skipped. Clearing isWasUnityAd
		// lets the same call show it.
		ClassLevelMenu.m_Instance.onClickShowAds();
		ClassPreloader.showAdMobeAfterLevel(ClassFlags.LevelStartShowAds);
		Assert.Empty(InterstitialAd.Shown);
		ClassLevelMenu.m_Instance.isWasUnityAd = false;
		ClassPreloader.showAdMobeAfterLevel(ClassFlags.LevelStartShowAds);
		Assert.Equal(new[]{ LevelAd }, InterstitialAd.Shown);
	}

	[Theory]
	[InlineData("kids")]
	[InlineData("removeAds")]
	[InlineData("offerNoAds")]
	public void noInterstitialInKidsModeOrAfterRemoveAds(string reason){
		// Each case turns on exactly one reason to suppress ads and turns the other two off. Then
		// it runs a level ad that would otherwise be due.
		ClassFlags.IsKids = reason == "kids";
		PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, reason == "removeAds" ? 1 : 0);
		PlayerPrefs.SetInt(ClassBatch.IS_NO_ADS_From_Batch, reason == "offerNoAds" ? 1 : 0);
		launch();
		placeMenu();
		ClassLevelMenu.ShowNumLevel(5);
		ClassPreloader.AddCountInterLevelHappened(ClassFlags.StepShowAdsInterLevel);
		ClassPreloader.showAdMobeAfterLevel(5);
		Assert.Empty(InterstitialAd.Shown);
	}

	[Fact]
	public void promoFromLevelMenuHidesButtonsSendsEventAndShowsThemOnClose(){
		// The level menu is given 5 frames before the promo buttons are used.
		ClassLevelController.NumLevel = 5;
		ClassLevelMenu.ShowNumLevel(5);
		ClassLevelMenu level = ClassLevelMenu.m_Instance;
		Frames(5);
		level.butMoregames.GetComponent<ClassMoreGames>().clickPromo();
		level.clickMoregames();
		// The pause button is disabled while the promo is open and re-enabled by its close button.
		Assert.False(level.butPause.enabled);
		Frames(60);
		ClassSliderPromo promo = Object.FindObjectOfType<ClassSliderPromo>();
		Assert.Equal(ClassLinks.PROMO_LEVEL, promo.but_dws.fromWhere);
		promo.but_dws.OnPointerClick(null);
		Assert.Contains(Object.FindObjectsOfType<AudioSource>(), s => s.clip && s.clip.name == "Sounds/clickBut");
		// The download button plays the click sound and sends one CLICK_MOREGAMES event, with
		// "ANDROID" under the LEVEL key.
		KeyValuePair<string, IDictionary<string, object>> sent = Assert.Single(Analytics.Sent);
		Assert.Equal(ClassLinks.CLICK_MOREGAMES, sent.Key);
		Assert.Equal("ANDROID", sent.Value[ClassLinks.LEVEL]);
		promo.clickClose();
		Assert.True(level.butPause.enabled);
		Frames(60);
		Assert.False(promo);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, false, "https://play.google.com/store/apps/details?id=com.example.gameone", "ANDROID")]
	[InlineData(RuntimePlatform.IPhonePlayer, false, "https://itunes.apple.com/us/app/sample-game-one/id1000000001", "IOS")]
	[InlineData(RuntimePlatform.Android, true, null, null)]
	public void rateLinkAndStatisticFollowThePlatformAndSkipKids(RuntimePlatform platform, bool kids, string url, string sentPlatform){
		ClassFlags.IsKids = kids;
		// The platform is swapped for the call and restored in finally, so that a failure cannot
		// leave the later tests on the wrong platform.
		RuntimePlatform was = Application.platform;
		Application.platform = platform;
		try{
			ClassLinks.ClickRate();
			ClassLinks.Analytic_CkickRate_MENU_SOCIAL();
		}finally{
			Application.platform = was;
		}
		// Non-kids cases open one store URL for the platform and send the platform name under
		// MENU_SOCIAL; kids mode opens nothing and sends nothing.
		Assert.Equal(url == null ? new string[0] : new[]{ "OpenURL " + url }, Engine.Log.Where(line => line.StartsWith("OpenURL")));
		Assert.Equal(sentPlatform == null ? new object[0] : new object[]{ sentPlatform }, Analytics.Sent.Select(e => e.Value[ClassLinks.MENU_SOCIAL]));
	}

	[Fact]
	public void creditsMenuButtonGoesBackToMenu(){
		// The credits menu button returns to the Menu scene.
		Place<ClassCreditsCanvasMenu>("Canvas").onClickMenu();
		Assert.True(loaded("Menu"));
	}

	[Fact]
	public void musicKeepsOneSourceAcrossScenesAndSoundsEndAndGo(){
		// The music survives the scene load as a single source. Replaying the same clip keeps its
		// position, while a different clip restarts at 0.
		ClassMusic.PlayMusic(ClassSound.GetAudioclipByName("Sounds/Menus/musMenu"), 0.8f);
		AutoFade.LoadLevel("Selector", 0f, 0f, Color.black);
		Assert.True(loaded("Selector"));
		ClassMusic.PlayMusic(ClassSound.GetAudioclipByName("Sounds/Menus/musMenu"), 0.8f);
		AudioSource source = Assert.Single(Object.FindObjectsOfType<ClassMusic>()).GetComponent<AudioSource>();
		Assert.True(source.time > 0f);
		Assert.Same(ClassSound.Mixer.FindMatchingGroups("music")[0], source.outputAudioMixerGroup);
		ClassMusic.PlayMusic(ClassSound.GetAudioclipByName("Sounds/Level/musSummer"));
		Assert.Equal(0f, source.time);
		// Playing a null clip on the source does not stop the music already playing.
		ClassSound.Play((AudioClip)null, source);
		Assert.True(source.isPlaying);
		ClassMusic.StopMusic();
		Assert.False(source.isPlaying);
		// Both sounds route to the sound mixer group. The one-shot click is destroyed within 2
		// frames, while the looped one is still alive.
		ClassSound sound = ClassSound.Play("Sounds/clickBut");
		ClassSound loop = ClassSound.Play(ClassSound.GetAudioclipByName("Sounds/Level/fan"), 0.5f, true);
		Assert.Same(ClassSound.Mixer.FindMatchingGroups("sound")[0], sound.audioSours.outputAudioMixerGroup);
		Frames(2);
		Assert.False(sound);
		Assert.True(loop);
	}
}

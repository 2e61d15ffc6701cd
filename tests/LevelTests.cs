/*
 * Tests the game's level flow: the level selector, level start, scoring, eating acorns, winning,
 * losing and skipping, the pause and complete sliders, ads and achievements. Tests seed progress
 * in PlayerPrefs with set and build a scene with level or selector, which load the scene, run a
 * frame so the load applies, then place the camera and the scene's objects. They then advance time
 * with Frames, Engine.Run or Engine.RunUntil and check prefs, static fields, the active scene and
 * the engine log. RunUntil takes a time limit, and asserting on its result fails the test when the
 * condition is not met within that limit.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {
	// A level scene as the build would hold it: the background, the score, the controller.
	private static ClassLevelController level(int n){
		SceneManager.LoadScene(n);
		enter();
		new GameObject("elementsFon");
		Place<ClassFonLevel>("fon");
		Place<ClassScores>("scores", s => s.textScores = new GameObject("textScores").AddComponent<Text>());
		return Place<ClassLevelController>("LevelController", c => c.gameObject.AddComponent<SpriteRenderer>());
	}

	// The load applies in a frame; the new scene starts empty, so it gets its own main camera.
	private static void enter(){
		Frames();
		PlaceCamera();
	}

	/// <summary>
	/// Placed on the line y = 0 with a body; acorns go on the same line, so only the gap in x
	/// decides whether one is eaten (the tests expect gaps of 0.3 and 0.4 to be eaten and a gap of
	/// 3 not to be).
	/// </summary>
	private static ClassPiggy piggy(float x){
		return Place<ClassPiggy>("piggy", p => {
			p.isNoForRope = p.isNoForeSelect = true;
			p.gameObject.AddComponent<Rigidbody2D>();
			p.transform.position = new Vector3(x, 0, 0);
		});
	}

	private static ClassAcorn acorn(float x){
		return Place<ClassAcorn>("acorn", a => {
			a.isPhysic = true;
			a.gameObject.AddComponent<SpriteRenderer>();
			a.gameObject.AddComponent<Rigidbody2D>();
			a.gameObject.AddComponent<PolygonCollider2D>();
			part(a, "anim").AddComponent<Animator>();
			a.transform.position = new Vector3(x, 0, 0);
		});
	}

	/// <summary>
	/// SetParent with false keeps the local transform, so the new child sits exactly on its owner.
	/// </summary>
	private static GameObject part(Component owner, string name){
		GameObject go = new GameObject(name);
		go.transform.SetParent(owner.transform, false);
		return go;
	}

	/// <summary>
	/// Icons stand 2 units apart going down (icon 1 at y -2, icon 4 at y -8); each has its texts,
	/// both buttons and the four pictures wired before activation.
	/// </summary>
	private static ClassIconLevel icon(int n){
		return Place<ClassIconLevel>("icon" + n, i => {
			i.numLevel = n;
			i.transform.position = new Vector3(0, -2 * n, 0);
			i.scoreText = part(i, "score").AddComponent<Text>();
			i.textLevelOpen = part(i, "textOpen").AddComponent<Text>();
			i.textLevelPassed = part(i, "textPassed").AddComponent<Text>();
			i.butOpen = part(i, "butOpen").AddComponent<Button>();
			i.butPassed = part(i, "butPassed").AddComponent<Button>();
			i.picClose = part(i, "picClose");
			i.picCurrent = part(i, "picCurrent");
			i.picSvet = part(i, "picSvet");
			i.picLock = part(i, "picLock");
		});
	}

	private static void selector(){
		SceneManager.LoadScene("Selector");
		enter();
		Place<ClassSelectorScroll>("scroll", s => {
			s.textDebug = part(s, "textDebug").AddComponent<Text>();
			s.maxY = -20;
		});
	}

	/// <summary>
	/// Tests that read PlayGamesPlatform.Instance.Steps or Scores call this first.
	/// </summary>
	private static void signIn(){
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate(ok => {});
	}

	private static T find<T>() where T : Object {
		return Object.FindObjectOfType<T>();
	}

	private static void set(params (string key, int value)[] prefs){
		foreach((string key, int value) in prefs){
			PlayerPrefs.SetInt(key, value);
		}
	}

	private static int get(string key){
		return PlayerPrefs.GetInt(key);
	}

	/// <summary>
	/// Null when the AudioSource has no clip; the losing tests expect null once the music stops.
	/// </summary>
	private static string music(){
		AudioClip clip = find<ClassMusic>().GetComponent<AudioSource>().clip;
		return clip == null ? null : clip.name;
	}

	[Fact]
	public void selectorShowsIconsFromProgressOpensTheReadyLevelAndLoadsAClickedOne(){
		set(("OpenLevel2", 1), ("PassedLevel2", 1), ("NoSkipLevel2", 1), ("ScoreLevel2", 870),
			("OpenLevel3", 1), ("NumCurrentLevel", 3), ("NumLevelReadyForOpen", 4));
		// Levels 2 and 3 are open, 2 is passed unskipped with 870, 3 is current and 4 waits to be
		// opened; level 1 has no prefs at all and is still expected to be open.
		selector();
		ClassIconLevel[] icons = Enumerable.Range(1, 4).Select(icon).ToArray();
		Frames();
		Assert.True(icons[0].butOpen.gameObject.activeSelf);
		Assert.True(icons[1].butPassed.gameObject.activeSelf);
		Assert.Equal("870", icons[1].scoreText.text);
		Assert.True(icons[2].picCurrent.activeSelf);
		Assert.True(icons[3].picClose.activeSelf);
		// After 1.2 s the waiting level 4 is expected to open: it becomes current, OpenLevel4 is
		// saved and NumLevelReadyForOpen drops to 0.
		Engine.Run(1.2f);
		Assert.True(icons[3].butOpen.gameObject.activeSelf);
		Assert.True(icons[3].picCurrent.activeSelf);
		Assert.False(icons[2].picCurrent.activeSelf);
		Assert.Equal(4, get("NumCurrentLevel"));
		Assert.Equal(1, get("OpenLevel4"));
		Assert.Equal(0, get("NumLevelReadyForOpen"));
		icons[3].clickSelect();
		// A click loads the level's own build index, here 4, within two seconds.
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 4, 2));
	}

	[Fact]
	public void skippedLevelShowsClosedButPlaysWhileAClosedIconDoesNothing(){
		set(("OpenLevel6", 1), ("PassedLevel6", 1), ("NoSkipLevel6", 0));
		// Level 6 passed with NoSkipLevel6 0 shows the closed picture yet still loads; level 7 has
		// no OpenLevel7, so clicking it leaves the selector in place for two seconds.
		selector();
		ClassIconLevel skipped = icon(6), closed = icon(7);
		Frames();
		Assert.True(skipped.picClose.activeSelf);
		closed.clickSelect();
		Engine.Run(2);
		Assert.Equal("Selector", SceneManager.GetActiveScene().name);
		skipped.clickSelect();
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().buildIndex == 6, 2));
	}

	[Fact]
	public void selectorMenuButtonIgnoresTheTapThatEndsADragThenLoadsTheMenu(){
		selector();
		ClassSelectorCanvasMenu menu = Place<ClassSelectorCanvasMenu>("canvasMenu");
		// A held pointer that moves from y 400 to y 200 is a drag; the menu click made while it is
		// still held is expected to do nothing, and only the click after release loads Menu.
		Input.SetPointer(new Vector3(640, 400, 0), true);
		Frames(2);
		Input.SetPointer(new Vector3(640, 200, 0), true);
		Frames(2);
		menu.onClickMenu();
		Engine.Run(1);
		Assert.Equal("Selector", SceneManager.GetActiveScene().name);
		Input.SetPointer(new Vector3(640, 200, 0), false);
		Frames();
		menu.onClickMenu();
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "Menu", 2));
	}

	[Theory]
	[InlineData(22, "Sounds/Level/Фон/musLeto")]
	[InlineData(23, "Sounds/Level/Фон/musOsen")]
	[InlineData(42, "Sounds/Level/Фон/musZima")]
	public void levelStartShowsItsNumberSavesItAsCurrentAndPlaysTheSeasonMusic(int n, string season){
		// Levels 22, 23 and 42 map to the three tracks in InlineData; after three frames the
		// number is in the static field, the menu text "L-n" and NumCurrentLevel, and the score
		// reads 1000.
		level(n);
		Frames(3);
		Assert.Equal(n, ClassLevelController.NumLevel);
		Assert.Equal("L-" + n, ClassLevelMenu.m_Instance.textLevel.text);
		Assert.Equal(n, get("NumCurrentLevel"));
		Assert.Equal(season, music());
		Assert.Equal("1000", find<ClassScores>().textScores.text);
	}

	[Fact]
	public void scoreCountsDownOnePointInElevenFramesAndStopsAtZero(){
		level(5);
		// One frame to start, then 22 frames at one point per 11 frames: 1000 - 2 = 998, shown
		// padded to four digits as 0998. From 1, thirty frames would pass below zero, and the
		// score is expected to stay at 0.
		Frames(1 + 22);
		Assert.Equal(998, ClassScores.Scores);
		Assert.Equal("0998", find<ClassScores>().textScores.text);
		ClassScores.Scores = 1;
		Frames(30);
		Assert.Equal(0, ClassScores.Scores);
	}

	[Fact]
	public void piggyEatsTheAcornsAndTheLastOneWinsTheLevel(){
		level(5);
		piggy(0);
		// The near acorn, 0.3 from the piggy, is eaten within 2 s; the far one at 3 is not, so
		// level 5 is not yet passed.
		ClassAcorn near = acorn(0.3f), far = acorn(3);
		Assert.True(Engine.RunUntil(() => !near, 2));
		Assert.Equal(1, get(ClassAcorn.COUNT_EATED_ACORNS));
		Assert.Equal(0, get("PassedLevel5"));
		// Moved to 0.4, the last acorn is eaten and wins the level: passed, unskipped, the score
		// saved as both score and best, and level 6 marked ready to open.
		far.transform.position = new Vector3(0.4f, 0, 0);
		Assert.True(Engine.RunUntil(() => !far, 2));
		float won = Time.time;
		int score = ClassScores.Scores;
		Assert.Equal(2, get(ClassAcorn.COUNT_EATED_ACORNS));
		Assert.Equal(1, get("PassedLevel5"));
		Assert.Equal(1, get("NoSkipLevel5"));
		Assert.Equal(score, get("ScoreLevel5"));
		Assert.Equal(score, get("MaxScoreLevel5"));
		Assert.Equal(6, get("NumLevelReadyForOpen"));
		// The complete slider is expected 3.5 to 3.6 s after the win, with the score still frozen
		// at its winning value.
		Assert.True(Engine.RunUntil(() => find<ClassSliderCompleteLevel>() != null, 5));
		Assert.InRange(Time.time - won, 3.5f, 3.6f);
		Assert.Equal(score, ClassScores.Scores);
	}

	[Fact]
	public void fiftyThousandthAcornMakesItsAchievementAndRecordsIt(){
		signIn();
		set((ClassAcorn.COUNT_EATED_ACORNS, 49999));
		// 49999 eaten acorns plus this one make 50000; the achievement is reported with 100 steps
		// and IS_GET_50000 is saved as 1.
		level(5);
		piggy(0);
		ClassAcorn a = acorn(0.3f);
		Assert.True(Engine.RunUntil(() => !a, 2));
		Assert.Equal(50000, get(ClassAcorn.COUNT_EATED_ACORNS));
		Assert.Equal(100, PlayGamesPlatform.Instance.Steps["CgkI0b6ip4sSEAIQBw"]);
		Assert.Equal(1, get(ClassAcorn.IS_GET_50000));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void winMarksTheNextLevelReadyWhenClosedOrCurrentWhenOpen(bool nextOpen){
		set(("OpenLevel6", nextOpen ? 1 : 0));
		// With level 6 closed, the win marks it ready to open and current stays 5; with it already
		// open, nothing waits (0) and current moves to 6.
		ClassLevelController c = level(5);
		Frames();
		c.levelWinFromGame();
		Assert.Equal(nextOpen ? 0 : 6, get("NumLevelReadyForOpen"));
		Assert.Equal(nextOpen ? 6 : 5, get("NumCurrentLevel"));
	}

	[Fact]
	public void skipAfterABetterWinKeepsTheBestScoreAndTheRealPass(){
		set(("PassedLevel5", 1), ("NoSkipLevel5", 1), ("ScoreLevel5", 1500), ("MaxScoreLevel5", 1500));
		// A skip after a real win with 1500 is expected to keep NoSkipLevel5 at 1 and both scores
		// at 1500.
		ClassLevelController c = level(5);
		Frames();
		c.levelWinFromSkip();
		Assert.Equal(1, get("NoSkipLevel5"));
		Assert.Equal(1500, get("ScoreLevel5"));
		Assert.Equal(1500, get("MaxScoreLevel5"));
	}

	[Theory]
	[InlineData("acorn")]
	[InlineData("piggy")]
	[InlineData("ship")]
	public void losingPlaysTheFailSoundStopsTheMusicAndReloadsTheLevel(string how){
		level(5);
		ClassPiggy p = piggy(0);
		ClassAcorn a = acorn(3);
		Frames(3);
		Assert.Equal("Sounds/Level/Фон/musLeto", music());
		float lost = Time.time;
		// Three ways to lose: the acorn or the piggy moved far off to x 100, or a collision with
		// an object tagged ship sent straight to the piggy.
		if(how == "acorn"){
			a.transform.position = new Vector3(100, 0, 0);
		}else if(how == "piggy"){
			p.transform.position = new Vector3(100, 0, 0);
		}else{
			BoxCollider2D ship = Place<BoxCollider2D>("ship", s => { s.tag = "ship"; s.gameObject.AddComponent<Rigidbody2D>(); });
			p.SendMessage("OnCollisionEnter2D", new Collision2D(ship));
		}
		// The fail sound is expected within 2 s with the music stopped. The level then reloads,
		// seen as a second load line for build index 5 in the log (the first comes from level),
		// 4.6 to 4.7 s after the loss.
		Assert.True(Engine.RunUntil(() => Object.FindObjectsOfType<AudioSource>().Any(s => s.clip && s.clip.name == "Sounds/Level/levelLose2"), 2));
		Assert.Null(music());
		Assert.True(Engine.RunUntil(() => Engine.Log.Count(l => l == "Loaded scene Level_5-s (5)") == 2, 6));
		Assert.InRange(Time.time - lost, 4.6f, 4.7f);
	}

	[Fact]
	public void pauseSliderStopsPlayAndCloseResumesIt(){
		level(5);
		Frames(3);
		ClassLevelMenu.m_Instance.onClickPause();
		// Sixty frames let the pause slider reach the centre; by then time is stopped and the
		// score holds for thirty frames.
		Frames(60);
		ClassSliderPause pause = find<ClassSliderPause>();
		Assert.True(pause.isStopedInCenterWas);
		Assert.Equal(0, Time.timeScale);
		Assert.True(ClassLevelController.IsGamePlayPause);
		int score = ClassScores.Scores;
		Frames(30);
		Assert.Equal(score, ClassScores.Scores);
		// Closing is expected to restore timeScale 1, and the next eleven frames take one point
		// off the score.
		pause.clickClose();
		Assert.True(Engine.RunUntil(() => !pause, 2));
		Assert.Equal(1, Time.timeScale);
		Assert.False(ClassLevelController.IsGamePlayPause);
		Frames(11);
		Assert.Equal(score - 1, ClassScores.Scores);
	}

	[Theory]
	[InlineData("clickReset", "Level_5-s", "")]
	[InlineData("clickSelector", "Selector", "")]
	[InlineData("clickWardrobe", "Shop", "WARDROBE")]
	[InlineData("clickShopCoins", "Shop", "COINTS")]
	[InlineData("clickNextFromPause", "Level_6-s", "")]
	public void pauseSliderButtonsLoadTheirScenes(string button, string scene, string shopTab){
		// Each button is expected to bring a second load line after the level's own, to set the
		// shop tab pref (empty for scenes other than the shop) and to leave timeScale at 1.
		level(5);
		Frames(3);
		ClassLevelMenu.m_Instance.onClickPause();
		Frames(60);
		find<ClassSliderPause>().SendMessage(button);
		Assert.True(Engine.RunUntil(() => Engine.Log.Count(l => l.StartsWith("Loaded scene")) == 2, 2));
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
		Assert.Equal(shopTab, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN));
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(10, "CgkI0b6ip4sSEAIQDA", false, "Selector")]
	[InlineData(30, "CgkI0b6ip4sSEAIQDQ", false, "Selector")]
	[InlineData(60, "CgkI0b6ip4sSEAIQDg", false, "Selector")]
	[InlineData(11, null, true, "Level_12-s")]
	public void completeSliderReportsAchievementsAndScoreShowsTheDueAdAndNextLeaves(int n, string achievement, bool noSelector, string next){
		signIn();
		set((ClassAcorn.COUNT_EATED_ACORNS, 42));
		// Levels 10, 30 and 60 each report one achievement and 11 reports none; with
		// IsNextLevelWithNoSelector, level 11 goes straight on to level 12.
		ClassFlags.IsNextLevelWithNoSelector = noSelector;
		// One short of StepShowAdsInterLevel, so this win brings the interstitial due and exactly
		// one is expected to be shown.
		ClassPreloader.AddCountInterLevelHappened(ClassFlags.StepShowAdsInterLevel - 1);
		ClassLevelController c = level(n);
		Frames();
		c.levelWinFromGame();
		Assert.True(Engine.RunUntil(() => find<ClassSliderCompleteLevel>() is ClassSliderCompleteLevel s && s.isStopedInCenterWas, 6));
		Assert.Equal(achievement == null ? new string[0] : new[] { achievement }, PlayGamesPlatform.Instance.Steps.Keys);
		// The highscore sent is the eaten-acorn count, 42.
		Assert.Equal(42, PlayGamesPlatform.Instance.Scores[ClassAchievements.HIGHSCORES]);
		Assert.Equal(new[] { "YOUR_ADMOB_LEVEL_INTERSTITIAL_ID" }, GoogleMobileAds.Api.InterstitialAd.Shown);
		find<ClassSliderCompleteLevel>().clickNextFromComplete();
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == next, 2));
		// OpenLevel for the won level is expected to be 1 only when play goes straight on.
		Assert.Equal(noSelector ? 1 : 0, get("OpenLevel" + n));
	}

	[Fact]
	public void finishedVideoAddsAThousandCoinsFromTheLevelButtonAndTheCompleteSlider(){
		set((ClassCoins.SAVE_COINS, 500));
		ClassLevelController c = level(4);
		Frames(3);
		// Level 4 shows the ads button; a click while it is not interactable adds nothing, and a
		// click while it is adds 1000 coins (500 to 1500).
		ClassShowAdsButton ads = find<ClassShowAdsButton>();
		Assert.True(ads.gameObject.activeSelf);
		ads.but.interactable = false;
		ads.OnPointerClick(null);
		Assert.Equal(500, get(ClassCoins.SAVE_COINS));
		ads.but.interactable = true;
		ads.OnPointerClick(null);
		Assert.Equal(1500, get(ClassCoins.SAVE_COINS));
		c.levelWinFromGame();
		Assert.True(Engine.RunUntil(() => find<ClassSliderCompleteLevel>() != null, 5));
		// The right part of the complete slider, not its ClassSliderCompleteLeft subclass, adds
		// another 1000; both rewards come from rewardedVideo.
		Object.FindObjectsOfType<ClassSliderCompleteRight>().First(r => !(r is ClassSliderCompleteLeft)).clickAds();
		Assert.Equal(2500, get(ClassCoins.SAVE_COINS));
		Assert.Equal(2500, ClassCoins.Instance.getCoins());
		Assert.Equal(new[] { "rewardedVideo", "rewardedVideo" }, Advertisement.Shown);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void skipButtonPassesTheLevelAsSkippedAndOpensTheCompleteSliderAtOnce(bool afterLoss){
		signIn();
		ClassLevelController c = level(5);
		Frames(3);
		if(afterLoss){
			// The skip comes just before the loss would reload the level.
			c.acornLose();
			// 4.56 s is just short of the 4.6 s the losing test measures before the reload;
			// RunUntil with a false condition simply runs for that time.
			Engine.RunUntil(() => false, 4.56f);
		}
		// The skip is expected to show a rewarded video, pass level 5 as skipped (NoSkipLevel5 0)
		// and report its achievement. The complete slider shows within two frames, and even after
		// a loss the level does not reload within 6 s.
		ClassLevelMenu.m_Instance.onClickSkip();
		Assert.Equal(new[] { "rewardedVideo" }, Advertisement.Shown);
		Assert.Equal(1, get("PassedLevel5"));
		Assert.Equal(0, get("NoSkipLevel5"));
		Assert.Equal(100, PlayGamesPlatform.Instance.Steps["CgkI0b6ip4sSEAIQCw"]);
		Frames(2);
		Assert.NotNull(find<ClassSliderCompleteLevel>());
		Assert.False(Engine.RunUntil(() => Engine.Log.Count(l => l == "Loaded scene Level_5-s (5)") == 2, 6));
	}
}

/*
 * Tests the shop, coins, outfits, story, menu acorns and offers by placing scene objects,
 * advancing frames, and checking UI state, PlayerPrefs, the engine log and the StandInStore
 * purchase list. placeShop builds the three shop panels, the scroll and, optionally, the
 * Purchaser. It stores the coin, remove-ads and outfit icons in fields that the tests then tap.
 * Each test sets PlayerPrefs or StandInStore.IsPaying before placing objects, then moves time
 * forward with Frames or Engine.RunUntil. Dialog helpers reach the yes/no slider through its
 * static SliderYesNoMain.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest {
	/// <summary>
	/// Filled by placeShop, so any test that taps an icon must call placeShop first.
	/// </summary>
	private ClassIconSliderCoints coinIcon;
	private ClassIconSliderRemoveads adsIcon;
	/// <summary>
	/// Slots 0..2 hold the outfit icons numbered 1..3; only icon 2 (slot 1) costs 500, and the
	/// others cost 0.
	/// </summary>
	private ClassIconSliderWardrobe[] outfits = new ClassIconSliderWardrobe[3];

	/// <summary>
	/// One case has a declining store that leaves coins at 0; the other has a paying store that
	/// credits the 1000 bought.
	/// </summary>
	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 1000)]
	public void buyingCoinsShowsProcessingAsksTheStoreAfter50FramesAndClosesOnItsAnswer(bool paying, int coins){
		StandInStore.IsPaying = paying;
		placeShop();
		Frames(10);
		Assert.True(coinIcon.gameObject.activeSelf);
		coinIcon.OnPointerUp(new PointerEventData());
		Assert.Equal("processing...", dialog().textMain.text);
		// The store is asked on exactly the 50th frame after the tap: nothing after 49 frames,
		// then one purchase after one more.
		Frames(49);
		Assert.Empty(StandInStore.Purchases);
		Frames(1);
		Assert.Equal(new[]{ Purchaser._1000_coints }, StandInStore.Purchases);
		// A further 50 frames let the store's answer close the dialog and settle the coin total.
		Frames(50);
		Assert.Null(ClassSliderYesNoMain.SliderYesNoMain);
		Assert.Equal(coins, ClassCoins.Instance.getCoins());
		// The coin total is also saved, not only held in memory.
		Assert.Equal(coins, PlayerPrefs.GetInt(ClassCoins.SAVE_COINS));
	}

	[Fact]
	public void withoutTheStoreTheCoinsTabWaitsLockedAndNoPurchaseIsAsked(){
		// With no Purchaser placed, the store never connects.
		ClassShopScroll scroll = placeShop(false);
		Frames(10);
		Assert.Equal("CONNECTING TO STORE...", scroll.textConnecting.text);
		Assert.True(scroll.textConnecting.gameObject.activeSelf);
		Assert.False(coinIcon.gameObject.activeSelf);
		// The static scroll lock stays set while the shop waits for the store.
		Assert.True(ClassShopScroll.IsLockMove);
		// A purchaser whose store has not answered yet.
		new GameObject("Purchaser").AddComponent<Purchaser>().buyProductByID(Purchaser._1000_coints);
		Assert.Contains("BuyProductID FAIL. Not initialized.", Engine.Log);
		Assert.Empty(StandInStore.Purchases);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void removeAdsIsRecordedAndShownBoughtOnlyWhenPaid(bool paying){
		StandInStore.IsPaying = paying;
		// The saved tab name makes the shop open on the remove-ads panel.
		PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.REMOVEADS);
		placeShop();
		Frames(10);
		Assert.True(adsIcon.butFon.interactable);
		adsIcon.OnPointerUp(new PointerEventData());
		Frames(100);
		// The purchase is requested in both cases; only whether the store pays differs.
		Assert.Equal(new[]{ Purchaser.remove_ads }, StandInStore.Purchases);
		Assert.Null(ClassSliderYesNoMain.SliderYesNoMain);
		Assert.Equal(paying ? 1 : 0, ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy());
		// The bought mark and the buy image swap only when the purchase is paid.
		Assert.Equal(paying, adsIcon.transform.Find("picGalIconWardrobe").gameObject.activeSelf);
		Assert.Equal(!paying, adsIcon.transform.Find("imageBuy").gameObject.activeSelf);
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, "RestorePurchases continuing: False. If no further messages, no purchases available to restore.", true)]
	[InlineData(RuntimePlatform.Android, "RestorePurchases FAIL. Not supported on this platform. Current = Android", false)]
	public void restoreAsksTheAppleStoreAndFailsElsewhere(RuntimePlatform platform, string answer, bool dialogOpen){
		// On the Apple platform, restore reports that it is continuing and the dialog stays open;
		// on Android it logs a failure and no dialog remains.
		Application.platform = platform;
		PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.REMOVEADS);
		placeShop();
		Frames(10);
		// Restore is started directly on the static slider instance rather than through its
		// button.
		ClassSliderRemoveAds.SliderRemoveAds.startRestore();
		Frames(100);
		Assert.Contains(answer, Engine.Log);
		Assert.Equal(dialogOpen, ClassSliderYesNoMain.SliderYesNoMain != null);
	}

	[Fact]
	public void anOutfitWithoutEnoughCoinsOffersTheCoinsTab(){
		PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.WARDROBE);
		// 400 coins is less than the 500 that outfit 2 costs.
		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, 400);
		ClassShopScroll scroll = placeShop();
		Frames(10);
		outfits[1].OnPointerUp(new PointerEventData());
		Assert.Equal("Not enough\n money.", dialog().textMain.text);
		// okInDialog waits for the dialog to finish sliding in before pressing OK.
		okInDialog();
		Frames(100);
		// Accepting the "not enough money" dialog switches the scroll to the coins tab and hides
		// the wardrobe panel.
		Assert.Equal(ClassShopScroll.COINTS, scroll.nameOpenMode);
		Assert.True(scroll.movePanelCoints.activeSelf);
		Assert.False(scroll.movePanelWardrobe.activeSelf);
		Assert.Equal(400, ClassCoins.Instance.getCoins());
		// Nothing is spent, and the bought flag under SUMMER, the key checked for outfit 2, stays
		// 0.
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconSliderWardrobe.SUMMER + ClassIconSliderWardrobe.IS_BUY));
	}

	[Fact]
	public void aConfirmedOutfitCostsItsCoinsIsWornAndTheAchievementComesOnce(){
		// Play Games is activated and the user authenticated so that achievement steps can be
		// recorded.
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate(ok => {});
		PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.WARDROBE);
		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, 700);
		placeShop();
		Frames(10);
		outfits[1].OnPointerUp(new PointerEventData());
		Assert.Equal("Confirm you\npurchase.", dialog().textMain.text);
		okInDialog();
		Frames(50);
		// 700 - 500 = 200 after the confirmed purchase.
		Assert.Equal(200, PlayerPrefs.GetInt(ClassCoins.SAVE_COINS));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconSliderWardrobe.SUMMER + ClassIconSliderWardrobe.IS_BUY));
		Assert.Equal(ClassIconSliderWardrobe.SUMMER, PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE));
		// Outfit 3 costs 0, so tapping it wears AUTUMN straight away, with no dialog and no coins
		// spent.
		outfits[2].OnPointerUp(new PointerEventData());
		Assert.Null(ClassSliderYesNoMain.SliderYesNoMain);
		Assert.Equal(ClassIconSliderWardrobe.AUTUMN, PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE));
		// Wearing another outfit clears the first outfit's worn mark.
		Assert.False(outfits[1].transform.Find("picGalIconWardrobe").gameObject.activeSelf);
		Assert.Equal(200, ClassCoins.Instance.getCoins());
		// After both taps, the achievement holds 100 steps.
		Assert.Equal(100, PlayGamesPlatform.Instance.Steps["CgkI0b6ip4sSEAIQCg"]);
	}

	[Fact]
	public void thePiggysPartsShowTheFramesOfTheWornOutfit(){
		PlayerPrefs.SetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.WINTER);
		// Both piggies carry a mitten animator under "body/varezhka".
		Animator first = piggyWithMittens();
		Animator second = piggyWithMittens();
		Frames(3);
		Assert.Equal("varezhkaFrames", second.stateName);
		// Speed 0 holds a single frame of the clip instead of playing it.
		Assert.Equal(0f, second.speed);
		// The two parts hold adjacent frames, one thirtieth of the clip apart: 9/30 and 10/30.
		Assert.Equal(9f / 30, first.normalizedTime, 4);
		Assert.Equal(10f / 30, second.normalizedTime, 4);
	}

	[Theory]
	[InlineData(false, "Menu")]
	[InlineData(true, "Level_5-s")]
	public void theShopOpensTheSavedTabSwipesToTheNextOutfitAndGoesBackWhereItCameFrom(bool fromLevel, string left){
		ClassShopScroll scroll = null;
		// The Shop scene has no content here, so the shop is built when that scene loads.
		SceneManager.Loaded += s => {
			if(s.name == "Shop"){
				PlaceCamera();
				scroll = placeShop();
			}
		};
		if(fromLevel){
			// Level index 5 is expected to come back as "Level_5-s".
			AutoFade.LoadLevelByInd(5, 0, 0, Color.black);
		}else{
			AutoFade.LoadLevel("Menu", 0, 0, Color.black);
		}
		Frames(5);
		// The static call opens the shop on the wardrobe tab.
		ClassLevelController.SHOP_WARDROBE();
		Assert.True(Engine.RunUntil(() => scroll != null, 2f));
		Frames(10);
		Assert.True(scroll.movePanelWardrobe.activeSelf);
		Assert.False(scroll.movePanelCoints.activeSelf);
		// The wardrobe starts centred on outfit 2.
		Assert.Equal(0f, outfits[1].transform.position.x, 3);
		// Drags left over six frames at x = 900, 848, 796, 744, 692, 640, then releases at 640.
		for(int i = 0; i <= 5; i++){
			Input.SetPointer(new Vector3(900 - 52 * i, 360, 0), true);
			Frames(1);
		}
		Input.SetPointer(new Vector3(640, 360, 0), false);
		Frames(60);
		// The swipe brings outfit 3 to the centre, and its number 3 is saved under the WARDROBE
		// key.
		Assert.Equal(0f, outfits[2].transform.position.x, 3);
		Assert.Equal(3, PlayerPrefs.GetInt(ClassShopScroll.WARDROBE));
		// From a level, the shop canvas's menu button returns; from the menu, the scroll's own
		// menu click does.
		if(fromLevel){
			Place<ClassShopCanvasMenu>("Canvas").onClickMenu();
		}else{
			scroll.clickMenu();
		}
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == left, 3f));
	}

	[Fact]
	public void coinsAreLoadedAddedAndSavedAndADeductionStopsAtZero(){
		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, 300);
		// 300 loaded + 200 added = 500 saved.
		ClassCoins.Instance.addCoins(200);
		Assert.Equal(500, PlayerPrefs.GetInt(ClassCoins.SAVE_COINS));
		// Deducting 800 from 500 stops at 0 rather than going to -300, in memory and in
		// PlayerPrefs.
		ClassCoins.Instance.dedCoins(800);
		Assert.Equal(0, ClassCoins.Instance.getCoins());
		Assert.Equal(0, PlayerPrefs.GetInt(ClassCoins.SAVE_COINS));
	}

	[Fact]
	public void anOfferWithNoAdsAndCoinsSetsTheFlagAndAddsTheCoins(){
		Batch.BatchPlugin plugin = Place<Batch.BatchPlugin>("BatchPlugin");
		Place<ClassBatch>("Batch", b => { b.BatchPlugin = plugin; b.textDebug = text(); });
		// One frame lets ClassBatch start before an offer is delivered.
		Frames(1);
		Batch.Offer offer = new Batch.Offer();
		offer.Features.Add(new Batch.Feature { Reference = "NO_ADS" });
		offer.Resources.Add(new Batch.Resource { Reference = "COINS", Quantity = 500 });
		// An offer with the NO_ADS feature and 500 COINS sets the remove-ads flag and adds 500
		// coins.
		plugin.Unlock.DeliverOfferForTest(offer);
		Assert.Equal(1, ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy());
		Assert.Equal(500, PlayerPrefs.GetInt(ClassCoins.SAVE_COINS));
	}

	[Fact]
	public void storyPartsFlyInATapFinishesThemAndNextRecordsTheStory(){
		Place<ClassStory>("story", s => s.soundMus = new AudioClip());
		// The early part has no start pause; the late part waits 10 before flying in.
		ClassPartStory1 early = storyPart(new Vector3(1, 2, 0), 0);
		ClassPartStory1 late = storyPart(new Vector3(-1, -2, 0), 10);
		ClassButStoryNext next = Place<ClassButStoryNext>("next", b => {
			b.gameObject.AddComponent<CanvasRenderer>();
			b.gameObject.AddComponent<Image>();
			b.gameObject.AddComponent<Button>();
		});
		Frames(100);
		Assert.Equal(new Vector3(1, 2, 0), early.transform.position);
		// After 100 frames the early part is home, while the late part is still off to the left,
		// past x = -9.
		Assert.True(late.transform.position.x < -9f);
		Input.SetPointer(new Vector3(640, 360, 0), true);
		Frames(1);
		Input.SetPointer(new Vector3(640, 360, 0), false);
		// A tap and 12 more frames bring the late part home.
		Frames(12);
		Assert.Equal(new Vector3(-1, -2, 0), late.transform.position);
		next.OnPointerClick(new PointerEventData());
		// Next records that the story was seen and loads Selector.
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.IsStoryWas));
		Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "Selector", 2f));
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(5, 5)]
	public void menuAcornsAppearUpToTenAndATapTakesOneKeepingTheBest(int best, int saved){
		PlayerPrefs.SetInt(ClassAcornsGenerateMenu.BEST_ACORNS_TAKEN_MENU, best);
		ClassAcornsGenerateMenu game = Place<ClassAcornsGenerateMenu>("acornsGenerate", g => {
			g.transform.position = new Vector3(0, 2, 0);
			g.rangePauseNext = new Vector2(5, 6);
			g.prefabAcorn = acornTemplate();
			g.textAcorns = text();
			g.textAcornsFon = text();
		});
		Frames(1);
		// The menu scene starts the game; no script calls startAction.
		game.startAction();
		Frames(100);
		ClassPhisAcornInMenu[] acorns = UnityEngine.Object.FindObjectsOfType<ClassPhisAcornInMenu>();
		// Ten acorns appear and no more.
		Assert.Equal(10, acorns.Length);
		Vector3 at = acorns[acorns.Length - 1].transform.position;
		// World to screen at 72 pixels per unit around (640, 360); an acorn at (1, 2) is tapped at
		// (712, 504).
		Input.SetPointer(new Vector3(640 + at.x * 72, 360 + at.y * 72, 0), true);
		Frames(1);
		Input.SetPointer(new Vector3(640 + at.x * 72, 360 + at.y * 72, 0), false);
		Frames(30);
		Assert.Equal("1", game.textAcorns.text);
		Assert.Equal(saved, PlayerPrefs.GetInt(ClassAcornsGenerateMenu.BEST_ACORNS_TAKEN_MENU));
	}

	// The Shop scene: the scroll with its tab buttons, the three panels with their sliders and icons, and the store.
	private ClassShopScroll placeShop(bool withStore = true){
		// Coin panel, with icon 1 at x 0 costing 1000 for the 1000-coin product.
		GameObject coins = Place<ClassSliderCoints>("movePanelCoints", s => s.textConnecting = text()).gameObject;
		coinIcon = icon<ClassIconSliderCoints>(coins, 1, 0, 1000);
		coinIcon.idProduct = Purchaser._1000_coints;
		coinIcon.textFieldValueCost = text();
		GameObject ads = Place<ClassSliderRemoveAds>("movePanelRemoveAds", s => s.textConnecting = text()).gameObject;
		// The imageBuy and picGalIconWardrobe children are what the remove-ads test inspects.
		adsIcon = icon<ClassIconSliderRemoveads>(ads, 1, 0, 0, "imageBuy", "picGalIconWardrobe");
		adsIcon.idProduct = Purchaser.remove_ads;
		adsIcon.textFieldValueCost = text();
		adsIcon.butRestore = button("butRestore");
		adsIcon.butFon = button("butFon");
		adsIcon.imageNoAds = button("imageNoAds").gameObject;
		GameObject wardrobe = Place<ClassSliderWardrobe>("movePanelWardrobe").gameObject;
		for(int n = 1; n <= 3; n++){
			// Outfit icons sit at local x 0, 4 and 8, and only icon 2 costs 500.
			outfits[n - 1] = icon<ClassIconSliderWardrobe>(wardrobe, n, 4 * (n - 1), n == 2 ? 500 : 0, "picGalIconWardrobe", "imageBuy", "imagePrice", "Image");
		}
		ClassShopScroll scroll = Place<ClassShopScroll>("scroll", s => {
			s.movePanelCoints = coins;
			s.movePanelRemoveAds = ads;
			s.movePanelWardrobe = wardrobe;
			s.butCoints = button("butCoints");
			s.butRemoveAds = button("butRemoveAds");
			s.butWardRobe = button("butWardRobe");
			s.butRestore = button("butRestore");
			s.textConnecting = text();
			s.debugConsol = text();
			// This 20 by 12 collider is the area that takes the swipe.
			Add<BoxCollider2D>(s.gameObject, c => c.size = new Vector2(20, 12));
		});
		// Without a Purchaser the store never answers, as the "connecting" test needs.
		if(withStore){
			Place<Purchaser>("Purchaser", p => p.debugText = text());
		}
		return scroll;
	}

	/// <summary>
	/// Creates "iconN" under the panel at local x with the named children, then adds T with numIcon
	/// and realCost set.
	/// </summary>
	private static T icon<T>(GameObject panel, int num, float x, int cost, params string[] children) where T : ClassIconButSliderShop {
		GameObject go = child(panel, "icon" + num);
		go.tag = "sliderButShop";
		go.transform.localPosition = new Vector3(x, 0, 0);
		foreach(string name in children){
			child(go, name);
		}
		return Add<T>(go, i => { i.numIcon = num; i.realCost = cost; });
	}

	private static GameObject child(GameObject parent, string name){
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	private static Text text(){
		return new GameObject("text").AddComponent<Text>();
	}

	private static Button button(string name){
		GameObject go = new GameObject(name);
		go.AddComponent<CanvasRenderer>();
		go.AddComponent<Image>();
		// Each button gets an "Image" child alongside its own Image.
		child(go, "Image").AddComponent<Image>();
		return go.AddComponent<Button>();
	}

	/// <summary>
	/// Fails with a null reference when no dialog is open.
	/// </summary>
	private static ClassSliderYesNo dialog(){
		return ClassSliderYesNoMain.SliderYesNoMain.transform.Find("Canvas/PanelMove").GetComponent<ClassSliderYesNo>();
	}

	/// <summary>
	/// Fails the test if the dialog does not stop in the centre within 2 seconds; only then is OK
	/// clicked.
	/// </summary>
	private static void okInDialog(){
		Assert.True(Engine.RunUntil(() => dialog().isStopedInCenterWas, 2f));
		dialog().clickOk();
	}

	// A level's piggy with a mitten part two levels down, as ClassPartEgg expects.
	private static Animator piggyWithMittens(){
		ClassPiggyAnimation piggy = Place<ClassPiggyAnimation>("piggy", p => { p.isNoForeSelect = true; p.isNoForRope = true; });
		GameObject mitten = child(child(piggy.gameObject, "body"), "varezhka");
		Animator anim = mitten.AddComponent<Animator>();
		// The clip is 0.5 long and its name is the state the mittens are expected to use.
		AnimationClip clip = new AnimationClip { name = "varezhkaFrames", length = 0.5f };
		anim.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[]{ clip } };
		mitten.AddComponent<ClassVarezhki>();
		return anim;
	}

	private static ClassPartStory1 storyPart(Vector3 home, float pause){
		GameObject go = new GameObject("part", true);
		((RectTransform)go.transform).rect = new Rect(0, 0, 200, 100);
		go.transform.position = home;
		return Add<ClassPartStory1>(go, p => p.pauseStart = pause);
	}

	private static GameObject acornTemplate(){
		// Builds the chain acorn → blow → partGo, each flagged as an asset so it serves as a
		// prefab.
		GameObject part = template("partGo");
		Add<ClassPartGo>(part, p => p.boomRay = part.AddComponent<ClassBoomRay>());
		GameObject boom = template("blow");
		boom.AddComponent<SpriteRenderer>();
		Add<ClassBoom>(boom, b => b.prefabPartGo = part);
		GameObject acorn = template("acorn");
		acorn.AddComponent<Rigidbody2D>();
		acorn.AddComponent<CircleCollider2D>();
		Add<ClassPhisAcornInMenu>(acorn, a => a.blow = boom);
		return acorn;
	}

	private static GameObject template(string name){
		GameObject go = new GameObject(name);
		go.isAsset = true;
		return go;
	}
}

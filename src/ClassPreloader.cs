/*
 * Starts the app by activating Play Games, applying kids-mode settings, requesting the two AdMob
 * interstitials (main menu and between levels) and then fading into the Menu scene. Awake
 * activates the platform. Start sets flags and sends both ad requests. waitAdsLoaded then polls
 * the menu ad before moving on. The static members stay alive after the scene changes, so other
 * scenes call the load and show methods here, and these share the two InterstitialAd fields and
 * the counters. Ads are skipped in kids mode or when the matching ClassFlags switch is off, and
 * the show paths also stop when ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy() returns 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

using GooglePlayGames;

using GoogleMobileAds.Api;

public class ClassPreloader : MonoBehaviour {
	/// <summary>
	/// Menu interstitial. LoadAdMobInMenu creates it, and the main-menu show path and other scenes'
	/// reload checks read it.
	/// </summary>
	public  static InterstitialAd InterstitialInMenu;
	public  static InterstitialAd InterstitialAfterLevel;
	/// <summary>
	/// Set to true just before the menu ad is shown. Once true, both loading and showing of the
	/// menu ad return early, and nothing in this class sets it back.
	/// </summary>
	public  static  bool IsAdMobeWasShowInMainMenu;
	public  static bool IsWasAdsAfterLevel;//был ли сегодня показ
	private static bool IsNeedAdsAfterEveryLevel;//был ли пропуск реки рекламы на третьем уровне

	public  static string IS_GAME_WAS_LOADED = "IS_GAME_WAS_LOADED";

	/// <summary>
	/// Levels finished since the last after-level ad. AddCountInterLevelHappened raises it, and it
	/// is reset to 0 when it reaches ClassFlags.StepShowAdsInterLevel and the ad is shown.
	/// </summary>
	private static int CounterInterLevelHappen;//счетчик для реального отображения
	private static int FullCounterAdMobeAfterLevel;//полный счетчик
	private static int FullCounterUnityAdsAfterLevel;//полный счетчик

	private int timeStart;
	private bool isStartAllowed;
	
	public Text textDebug;

	private static Text TextDebug;//для отладки в этом классе

	private int n;
	/// <summary>
	/// Counts consecutive showAdMobeAfterLevel calls that found the ad not loaded. On the fourth
	/// such call the ad is requested again and the count goes back to 0.
	/// </summary>
	private static int countNotLoadedInterAds;

	private void Start(){
		ClassFlags.INIT_KIDS();
		ClassButMusic.TestMode();
		ClassButSound.TestMode();
		ClassFlags.IsShowDebug = PlayerPrefs.GetInt(ClassSliderSettings.SHOW_DEBUG) == 1;
		textDebug.gameObject.SetActive(ClassFlags.IsShowDebug);
		// Copied into the static field so the static load methods can write debug text. Before
		// Start runs they skip logging.
		TextDebug = textDebug;
		LoadAdMobInMenu();
		LoadAdMobAfterLevel(TextDebug);//короче будем сразу загружать при запуске приложения и все - понятно?

		// Gives the ad requests two seconds before the first readiness check.
		Invoke("waitAdsLoaded", 2f);

		if(ClassFlags.IsKids){
			// Levels are unlocked only on the first launch in kids mode. The stored flag stops
			// later launches from rewriting progress, but easy levels are switched on every time.
			if(PlayerPrefs.GetInt(IS_GAME_WAS_LOADED) == 0){//для детского режима - почин сделать один разок
				openAllLevelsIfKids();
				PlayerPrefs.SetInt(IS_GAME_WAS_LOADED, 1);
			}
			ClassFlags.IsEasyLevels = true;
		}
	}

	private void openAllLevelsIfKids(){
		// Starts at 2, so level 1 is left as it is. Each other level gets its opened and passed
		// flags set to 1 and its no-skip flag set to 0.
		for(int i = 2; i <= ClassFlags.CountLevels; i++){
			PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + i, 1);
			PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + i, 0);
			PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + i, 1);
		}
	}

	/// <summary>
	/// With waiting off it goes straight to the menu. With waiting on, it re-invokes itself every
	/// second while the menu ad exists but is not loaded. n counts the checks: the first runs at 2
	/// s, and on the twelfth, at about 13 s, it opens the menu anyway. A missing ad or a loaded one
	/// moves on at once.
	/// </summary>
	private void waitAdsLoaded(){
		if(!ClassFlags.IsWaitLoadAdsInLoading){
			startMenu();
		}else{
			if(InterstitialInMenu != null){
				if(InterstitialInMenu.IsLoaded() == false){
					if(++n < 12){
						textDebug.text += "\n ClassPreloader Ads isLoaded false, n = " + n;

						Invoke("waitAdsLoaded", 1);
					}else{
						textDebug.text += "\n ClassPreloader Ads isLoaded true!!, n = " + n;
						startMenu();
					}
				}else{
					startMenu();
				}
			}else{
				startMenu();
			}
		}
	}

	private void Awake(){
		gameCenterActivate();
	}

	private void gameCenterActivate(){
		textDebug.text += "\n UNITY_ANDROID Activate";
		PlayGamesPlatform.Activate();
	}

	private void gameCenterAutorisation(){
		textDebug.text += "\nStart Try To Authentication";
		if(!Social.localUser.authenticated){
			Social.localUser.Authenticate(ProcessAuthentication);
		}
	}

	// This function gets called when Authenticate completes  
	// Note that if the operation is successful, Social.localUser will contain data from the server.   
	private void ProcessAuthentication(bool success) {
		if(success){
			print ("Authenticated ok");
			textDebug.text += "\nAuthenticated ok: user - " + Social.localUser.userName;

			ClassAchievements.UpdateAchievementsAndLeaderboards();
			Social.LoadAchievements(loadAchi);
		}
		else {
			textDebug.text += "\nFailed to authenticate";
			print ("Failed to authenticate");
		}
	}

	private void loadAchi(IAchievement[] achievements){
		int n = 1;
		foreach (var achi in achievements){
			ClassAchi cl = ClassAchievements.GetLocalAchiByID(achi.id, textDebug);
			n++;
		}
	}
	
	public static void LoadAdMobInMenu(){
		if(TextDebug != null){
			TextDebug.text += "\nClassPreloader LoadAdMobInMenu";
		}
		// Menu ads switched off or kids mode: no ad object is created.
		if(!ClassFlags.IsShowAdsInMainMenu){
			return;
		}
		if(ClassFlags.IsKids){
			return;
		}

		if(TextDebug != null){
			TextDebug.text += "\n --- LoadAdMobInMenu IsKids=false";
		}
		// Once the menu ad has been shown, no new one is requested.
		if(IsAdMobeWasShowInMainMenu){
			return;
		}
		if(TextDebug != null){
			TextDebug.text += "\n --- LoadAdMobInMenu IsAdMobeWasShowInMainMenu=false";
		}
		string idAd_inUnityEditor = "YOUR_ADMOB_MENU_INTERSTITIAL_ID";

		// Each call replaces the previous ad object with a fresh request. The log below is written
		// once the request is sent, not when loading finishes.
		InterstitialInMenu = new InterstitialAd(idAd_inUnityEditor);
		AdRequest request = new AdRequest.Builder().Build();
		InterstitialInMenu.LoadAd(request);
		if(TextDebug != null){
			TextDebug.text += "\n --- ClassPreloader LoadAdMobInMenu - LOADED!";
		}
	}

	public static void LoadAdMobAfterLevel(Text concol){
		if(!ClassFlags.IsShowAdsInInterLevels){
			return;
		}
		if(ClassFlags.IsKids){
			return;
		}
		string idAd_inUnityEditor = "YOUR_ADMOB_LEVEL_INTERSTITIAL_ID";

		// Like the menu version, each call replaces InterstitialAfterLevel with a new ad object
		// and a new request.
		InterstitialAfterLevel = new InterstitialAd(idAd_inUnityEditor);
		AdRequest request = new AdRequest.Builder().Build();
		InterstitialAfterLevel.LoadAd(request);

		if(concol != null){
			concol.text += "\n --- ClassPreloader LoadAdMobAfterLevel!!";
		}
	}


	/// <summary>
	/// Adds finished levels to CounterInterLevelHappen, one per call by default.
	/// </summary>
	public static void AddCountInterLevelHappened(int count = 1){
		CounterInterLevelHappen += count;
	}

	/// <summary>
	/// Reloads the menu ad only on every third level (0, 3, 6…) and only while it has not been
	/// shown yet and is not loaded.
	/// </summary>
	public static void TestIsAdInMenuLoaded(Text consol = null, int numLevel = 0){
		if(!IsAdMobeWasShowInMainMenu && numLevel % 3 == 0 && (InterstitialInMenu == null || !InterstitialInMenu.IsLoaded())){
			if(consol != null){
				consol.text += "\n- Рекламы в меню не было - подгружаем её заново";
			}
			LoadAdMobInMenu();
		}
	}

	/// <summary>
	/// Decides after each level whether to show the between-level ad. A loaded ad is shown only
	/// when no Unity ad ran on this level and CounterInterLevelHappen has reached
	/// ClassFlags.StepShowAdsInterLevel. For example, with a step of 3, a counter of 3 shows the ad
	/// and resets the counter to 0, while a counter of 2 shows nothing.
	/// </summary>
	public static void showAdMobeAfterLevel(int numLevel, Text consol = null){
		//подгрузить рекламу до показа нормально согласно - http://stackoverflow.com/questions/36120503/show-admob-intestitial-ads-in-unity3d
		//можно ли рекламу admob, имеющую общество “б” меж уровнем вставить.
		//Разрешается и даже рекомендуется с шагом в три.
		if(!ClassFlags.IsShowAdsInInterLevels){
			return;
		}
		if(ClassFlags.IsKids){
			return;
		}
		if(consol != null){
			consol.text += "\n showAdMobeAfterLevel IsKids=false";
		}
		if(ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy() == 1){
			if(consol != null){
				consol.text += "\n --- GetIsRemoveAdsWasBuy==1!";
			}
			return;
		}

		// LoadAdMobAfterLevel has the same early exits that were already passed above, so after
		// this call InterstitialAfterLevel is set before IsLoaded is read.
		if(InterstitialAfterLevel == null){
			if(consol != null){
				consol.text += "\n --- showAdMobeAfterLevel InterstitialAfterLevel==null!";
			}
			LoadAdMobAfterLevel(consol);
		}
		// Levels below this threshold never show an ad, but the ad has already been requested for
		// later levels.
		if(numLevel < ClassFlags.LevelStartShowAds){
			return;
		}
		if(InterstitialAfterLevel.IsLoaded()){
			countNotLoadedInterAds = 0;//чтобы в неприкаянности не подгружала пачку реклам впоследтвии
			if(consol != null){
				consol.text += "\n --- Если Admobe Реклама ЗАГРУЖЕНА isWasUnityAd=" + ClassLevelMenu.m_Instance.isWasUnityAd;
			}
			if(!ClassLevelMenu.m_Instance.isWasUnityAd){
				if(consol != null){
					consol.text += "\n- Если не была юнитивская реклама на уровне FullCounterAdMobeAfterLevel=" + FullCounterAdMobeAfterLevel;
				}
				int deltaAdCounterUnity = ClassFlags.StepShowAdsInterLevel;
				if(CounterInterLevelHappen >= deltaAdCounterUnity){
					if(consol != null){
						consol.text += "\n- Если пора показывать рекламу";
					}
					CounterInterLevelHappen = 0;
					
					//show addMobe!!
					if(FullCounterAdMobeAfterLevel > 0){
						if(consol != null){
							consol.text += "\n- Если ранее уже показывалась межуровневая эдмобовская реклама";
						}
						showAdMobeAfterLevel(consol);
					}else{
						if(consol != null){
							consol.text += "\n- Если еще не показывалась AdMobe межуровневая реклама";
						}
						showAdMobeAfterLevel(consol);
					}
				}else{
					if(consol != null){
						consol.text += "\n- НЕ Показываем - это не каждый нужный уровень";
					}
				}
			}else{
				// When a Unity ad already ran on this level, the AdMob ad is held back. The skip
				// is recorded only on levels 0, 3, 6 and so on.
				if(numLevel % 3 == 0){
					IsNeedAdsAfterEveryLevel = true;
					if(consol != null){
						consol.text += "\n- Была реклама на уровне и этот уровень третий - запоминаем пропуск рекламы";
					}
				}
			}
		}else{
			if(consol != null){
				consol.text += "\n- Если эдмобовская реклама не загружена то..." + countNotLoadedInterAds + " раз";
			}
			if(++countNotLoadedInterAds > 3){
				if(consol != null){
					consol.text += "\n- подгружаем межуровневую заново";
				}
				countNotLoadedInterAds = 0;
				LoadAdMobAfterLevel(consol);
			}
		}
	}


	/// <summary>
	/// Shows the loaded ad, marks that an after-level ad ran, and straight away requests the next
	/// one so it can load before the following check.
	/// </summary>
	private static void showAdMobeAfterLevel(Text consol){
		InterstitialAfterLevel.Show();
		IsWasAdsAfterLevel = true;
		if(consol != null){
			consol.text += "\n- Показываем эдмобовскую рекламу!";
		}
		LoadAdMobAfterLevel(consol);
		FullCounterAdMobeAfterLevel ++;
	}

	private static void showUnityAdsAfterLevel(Text consol){		//видовая обычная
		if(consol != null){
			consol.text += "\n- Показываем рекламу юнити!";
		}
		ClassUnityAds.ShowVideoAd(false);
		IsWasAdsAfterLevel = true;
		FullCounterUnityAdsAfterLevel++;
	}

	/// <summary>
	/// Shows the menu interstitial at most once. A missing ad object is created first. If the ad is
	/// not loaded yet, another request is sent only when isReloadIfNotLoaded is true, so callers
	/// that poll every second can pass false and avoid restarting the load each time.
	/// </summary>
	public static void showAdMobeInMainMenu(Text textDebug = null, bool isReloadIfNotLoaded = true){
		if(!ClassFlags.IsShowAdsInMainMenu){
			return;
		}
		if(textDebug != null){
			textDebug.text += "\nClassPreloader showAdMobeInMainMenu";
		}
		if(ClassFlags.IsKids){
			return;
		}
		if(textDebug != null){
			textDebug.text += "\n --- ClassPreloader showAdMobeInMainMenu IsKids=false";
		}
		if(IsAdMobeWasShowInMainMenu){
			if(textDebug != null){
				textDebug.text += "\n --- ClassPreloader showAdMobeInMainMenu IsAdMobeWasShowInMainMenu=true";
			}
			return;
		}
		if(ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy() == 1){
			if(textDebug != null){
				textDebug.text += "\n --- ClassPreloader showAdMobeInMainMenu GetIsRemoveAdsWasBuy=1 !!";
			}
			return;
		}

		// Every early exit of LoadAdMobInMenu is already checked above, so this call always leaves
		// an ad object for the IsLoaded call below.
		if(InterstitialInMenu == null){
			if(textDebug != null){
				textDebug.text += "\n --- ClassPreloader showAdMobeInMainMenu InterstitialInMenu==null";
			}
			LoadAdMobInMenu();
		}
		if(InterstitialInMenu.IsLoaded()){
			if(textDebug != null){
				textDebug.text += "\n --- ClassPreloader showAdMobeInMainMenu YES!!!";
			}

			// The flag is set before Show, so no later call requests or shows a second menu ad.
			IsAdMobeWasShowInMainMenu = true;
			InterstitialInMenu.Show();
		}else{
			if(textDebug != null){
				textDebug.text += "\n --- ClassPreloader showAdMobeInMainMenu InterstitialInMenu.IsLoaded==false";
			}
			if(isReloadIfNotLoaded){
				LoadAdMobInMenu();
			}
		}
	}

	/// <summary>
	/// Leaves the preloader for the Menu scene through AutoFade.
	/// </summary>
	private void startMenu(){
		AutoFade.LoadLevel("Menu", 0.5f, 0.5f, Color.white, true, true);//раелизованный способ моментальный
	}
}

using UnityEngine.Advertisements;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ClassCanvasMainMenu : MonoBehaviour {

	public static ClassCanvasMainMenu MainMenu = null;

	public Button butPlay;
	public Button butSettings;

	public Text txtVersion;
	public Text textSmashEggs;
	public Text textDebug;

	public string NAME_WARDROBE_IN_MENU = string.Empty;

	int counterTryShowAds;

	void Start () {
		textDebug.gameObject.SetActive(ClassFlags.IsShowDebug);
		textDebug.text += "\nStart ";

		gameCenterAutorisation();

		if(PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel)==0) {
			PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, 1);
		}

		showAdInMainMenu();

		ClassMusic.PlayMusic(ClassSound.GetAudioclipByName("Sounds/Menus/musMenu"), 0.8f, true);
		ClassButMusic.TestMode();
		ClassButSound.TestMode();
	}

	void Awake () {
		MainMenu = this;

	}
	
	private void gameCenterActivate() {
		textDebug.text+="\n UNITY_ANDROID Activate";
		#if UNITY_ANDROID
		PlayGamesPlatform.Activate();
		#endif
	}
	
	private void gameCenterAutorisation() {
		textDebug.text+="\nStart Try To Authentication";
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate(ProcessAuthentication);
		}
	}

	void showAdInMainMenu() {
		if (!ClassPreloader.IsAdMobeWasShowInMainMenu) {
			textDebug.text = string.Empty;
			ClassPreloader.showAdMobeInMainMenu(textDebug, false);
			Invoke("showAdInMainMenu", 1f);
			if (counterTryShowAds > 10) {
				counterTryShowAds = 0;
				ClassPreloader.LoadAdMobInMenu();
			}
		}
		counterTryShowAds++;
	}

	public void onClickShop() {
		print("onClickShop");
		ClassLevelController.SHOP_NOADS();
	}

	public void onClickLogin() {
		print("onClickLogin");
		gameCenterAutorisation();
	}

	void ProcessAuthentication (bool success) {
		if (success) {
			textDebug.text+="\nAuthenticated ok: user - "+ Social.localUser.userName;
			Social.LoadAchievements(loadAchi);
		} else {
			textDebug.text+="\nFailed to authenticate";
			Debug.Log("Failed to authenticate");
		}
	}

	void loadAchi(IAchievement[] achievements) {
		foreach(IAchievement iAchi in achievements) {
			ClassAchi classAchi = ClassAchievements.GetLocalAchiByID(iAchi.id, textDebug);
		}
	}

	public void onClickPlay() {
		AutoFade.LoadLevel("Selector", 0.3f, 0.3f,Color.black, true, true);
	}

	public void onClickSettings() {
		print("onClickSettings");
		GameObject settings = (GameObject)Instantiate(Resources.Load("sliderSettings"));
	}

	public void onClickSocial() {
		print("onClickSocial");
		GameObject settings = (GameObject)Instantiate(Resources.Load("sliderSocial"));
	}

	public void onClickAchievements() {
		print("onClickAchievements");
		Social.ShowAchievementsUI();
	}

	public void showAd() {
		textDebug.text+="ClassCanvasMainMenu showAd";
	}

	public void onClickLeaderboard() {
		print("onClickLeaderboard");
		ClassLinks.ClickLeaderboard();
	}

	public void onClickWardrobe () {
		print("onClickWardrobe");
		ClassLinks.Analytic_CkickWardrobe_MENU();
		ClassLevelController.SHOP_WARDROBE();
	}

	void OnDestroy() {
		print("MainMenu OnDestroy");
		MainMenu = null;		
	}

}

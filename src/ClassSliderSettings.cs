/*
 * Settings menu slider that also holds hidden debug controls. Start fills the version and build
 * texts, then hides them along with all seven debug buttons. The texts appear when the slider
 * stops in the centre and hide again on close. Pressing all four hidden click targets toggles the
 * debug buttons, and each debug button flips one ClassFlags option and closes the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderSettings : ClassBaseMenuSlider
{
	public  Button butClear;
	public  Button butOpenAll;
	public  Button butDebug;
	public  Button butEasy;
	public  Button butNoAdsLevel;
	public  Button butNextLevelNoSelector;
	public  Button butNextInPause;
	public  Text textBuild;
	public  Text textVersion;
	public static string SHOW_DEBUG = "SHOW_DEBUG";



	public override void Start ()
	{
		base.Start ();
		textVersion.text = "v-"+ClassFlags.version;
		textBuild.text = "b-"+ClassFlags.build;
		textBuild.gameObject.SetActive (false);
		textVersion.gameObject.SetActive (false);
		butClear.gameObject.SetActive (false);
		butOpenAll.gameObject.SetActive (false);
		butDebug.gameObject.SetActive (false);
		butEasy.gameObject.SetActive (false);
		butNoAdsLevel.gameObject.SetActive (false);
		butNextLevelNoSelector.gameObject.SetActive (false);
		butNextInPause.gameObject.SetActive (false);

	}

	public  override void clickClose ()
	{
		base.clickClose ();
		textBuild.gameObject.SetActive (false);
		textVersion.gameObject.SetActive (false);
	}

	public  override void stopedInCenter ()
	{
		base.stopedInCenter ();
		textBuild.gameObject.SetActive (true);
		textVersion.gameObject.SetActive (true);
	}



	public  void clickOpenAllLevels ()
	{
		ClassFlags.IsOpenAllLevels = !ClassFlags.IsOpenAllLevels;
		clickClose ();


	}

	public  void clickShowDebug ()
	{
		// Only the debug flag is saved, as 1 or 0 under SHOW_DEBUG; the other toggles change
		// ClassFlags alone.
		ClassFlags.IsShowDebug = !ClassFlags.IsShowDebug;
		int v = 0;
		if (ClassFlags.IsShowDebug) {
			v = 1;
		}
		PlayerPrefs.SetInt (SHOW_DEBUG, v);
		clickClose ();
	}


	public  void clickMakeEasy ()
	{
		ClassFlags.IsEasyLevels = !ClassFlags.IsEasyLevels;
		clickClose ();


	}

	public  void clickNoAdsInLevel ()
	{
		ClassFlags.IsShowAdsInInterLevels = !ClassFlags.IsShowAdsInInterLevels;
		clickClose ();


	}

	public  void clickNextLevelNoSelector ()
	{
		ClassFlags.IsNextLevelWithNoSelector = !ClassFlags.IsNextLevelWithNoSelector;
		clickClose ();


	}

	public  void clickNextInPause ()
	{
		ClassFlags.IsShowNextInPause = !ClassFlags.IsShowNextInPause;
		clickClose ();


	}

	public  void onClickClearProgress ()
	{
		// Spawns the sliderClearProgress prefab from Resources; the returned object is not used
		// further.
		GameObject obj = (GameObject)Instantiate (Resources.Load ("sliderClearProgress"));
	}

	bool isClick_1;

	public  void click_1 ()
	{
		isClick_1 = true;
		testClick ();
	}

	bool isClick_2;

	public  void click_2 ()
	{
		isClick_2 = true;
		testClick ();
	}

	bool isClick_3;

	public  void click_3 ()
	{
		isClick_3 = true;
		testClick ();
	}

	bool isClick_4;

	public  void click_4 ()
	{
		isClick_4 = true;
		testClick ();
	}

	void testClick ()
	{
		// Flags build up across presses and clear only once all four are set, so an order such as
		// 1, 1, 3, 2, 4 also works. Each button is then flipped from its own current active state.
		if (isClick_1 && isClick_2 && isClick_3 && isClick_4) {
			print ("ClassSliderSettings testClick!!!");
			butClear.gameObject.SetActive (!butClear.IsActive ());
			butOpenAll.gameObject.SetActive (!butOpenAll.IsActive ());
			butDebug.gameObject.SetActive (!butDebug.IsActive ());
			butEasy.gameObject.SetActive (!butEasy.IsActive ());
			butNoAdsLevel.gameObject.SetActive (!butNoAdsLevel.IsActive ());
			butNextLevelNoSelector.gameObject.SetActive (!butNextLevelNoSelector.IsActive ());
			butNextInPause.gameObject.SetActive (!butNextInPause.IsActive ());
			isClick_1 = false;
			isClick_2 = false;
			isClick_3 = false;
			isClick_4 = false;
		}
	}



}

/*
 * Pause panel. On Start it flags gameplay as paused, pauses all objects and hides the level
 * buttons and the coin counter. The counter appears only once the panel stops in the centre. The
 * home, selector, wardrobe and coins exits resume objects first, and destroy clears the pause
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderPause : ClassBaseMenuSlider
{

	public Text debugConsol;
	public GameObject coinsСounter;

	public Button butNext;

	/// <summary>
	/// Level number stored when this panel opens the wardrobe or the coins shop.
	/// </summary>
	public static int NumLevelIfWardrobeFromGame;

	override public void Start()
	{
		base.Start ();

		ClassLevelController.IsGamePlayPause = true;
	
		debugConsol.gameObject.SetActive (ClassFlags.IsShowDebug);

		SetPauseResumeGameToAll(true);

		ClassLevelMenu.HideShowAllButtons (false);
		coinsСounter.SetActive (false);

		debugConsol.text += "\n- ClassSliderPause Start";
		// butNext is optional. When it is assigned, it is shown only if
		// ClassFlags.IsShowNextInPause is set.
		if(butNext != null)
		{
			butNext.gameObject.SetActive(ClassFlags.IsShowNextInPause);
		}
	}

	override public void clickClose()
	{
		base.clickClose ();

		coinsСounter.SetActive (false);

		ClassLevelMenu.HideShowAllButtons (true);
	}

	/// <summary>
	/// Resumes all objects before the base stopedInHome runs.
	/// </summary>
	override public void stopedInHome()
	{
		SetPauseResumeGameToAll(false);

		base.stopedInHome ();
	}

	override public void stopedInCenter()
	{
		base.stopedInCenter ();

		coinsСounter.SetActive (true);
	}

	public void clickSelector()
	{
		SetPauseResumeGameToAll(false);

		ClassLevelController.LevelController.SELECTOR ();
	}

	public void clickReset()
	{
		ClassLinks.Analytic_CkickStartLevel_LEVEL(ClassLevelController.NumLevel);

		ClassLevelController.LevelController.RESET ();
	}

	public void clickWardrobe()
	{
		ClassLinks.Analytic_CkickWardrobe_PAUSE();

		NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
		SetPauseResumeGameToAll(false);
		ClassLevelController.SHOP_WARDROBE ();
	}

	public void clickShopCoins()
	{
		NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;

		SetPauseResumeGameToAll(false);
		ClassLevelController.SHOP_COINTS ();
	}

	public void clickNextFromPause()
	{
		ClassSound.Play (soundClick);
		ClassLevelController.LevelController.NEXT_LEVEL_FROM_PAUSE ();
	}

	/// <summary>
	/// Clears the pause flag before the base destroy runs.
	/// </summary>
	override public void destroy()
	{
		ClassLevelController.IsGamePlayPause = false;

		base.destroy ();
	}
}

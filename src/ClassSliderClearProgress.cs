/*
 * A confirmation slider whose OK action erases saved progress from PlayerPrefs and then reloads
 * the Selector scene.
 */
using UnityEngine;

public class ClassSliderClearProgress : ClassBaseMenuSlider
{
	// Use this for initialization
	override public void Start ()
	{
		base.Start ();
	}
	
	/// <summary>
	/// Each per-level key is a prefix followed by the level number. The loop zeroes these for
	/// levels 1 to 299, then resets the current level, coins, acorn counters and game-over state.
	/// It also clears the open-all-levels flag before fading to Selector.
	/// </summary>
	public void clickOk()
	{
		for(int i=1;i<300;i++)
		{
			PlayerPrefs.SetInt(ClassIconLevel.OpenLevel+i, 0);
			PlayerPrefs.SetInt(ClassIconLevel.PassedLevel+i, 0);
			PlayerPrefs.SetInt(ClassIconLevel.ScoreLevel+i, 0);
			PlayerPrefs.SetInt(ClassIconLevel.MaxScoreLevel+i, 0);
			PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel+i, 0);
		}
		PlayerPrefs.SetInt(ClassPreloader.IS_GAME_WAS_LOADED, 0);
		PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, 0);

		// Purchase flags are keyed as the item name followed by IS_BUY, so writing 0 marks
		// remove-ads and each wardrobe outfit as not bought.
		PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS+ClassIconSliderRemoveads.IS_BUY, 0);

		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, 0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.AUTUMN + ClassIconSliderWardrobe.IS_BUY, 0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.WINTER + ClassIconSliderWardrobe.IS_BUY, 0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.SUMMER + ClassIconSliderWardrobe.IS_BUY, 0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.DEFAULT + ClassIconSliderWardrobe.IS_BUY, 0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.WIKING + ClassIconSliderWardrobe.IS_BUY, 0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.PIRATE + ClassIconSliderWardrobe.IS_BUY, 0);
		PlayerPrefs.SetInt(ClassAcorn.COUNT_EATED_ACORNS, 0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.IS_USE, 0);

		PlayerPrefs.SetInt(ClassIconLevel.IS_GAMEOVER, 0);

		PlayerPrefs.SetInt(ClassIconSliderWardrobe.IS_USE, 0);

		PlayerPrefs.SetInt(ClassAcorn.IS_GET_50000, 0);

		ClassFlags.IsOpenAllLevels = false;

		AutoFade.LoadLevel ("Selector", 0.3f, 0.3f, Color.black, true, true);
	}
}

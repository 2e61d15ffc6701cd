/*
 * Level-complete panel built on the pause slider. When it stops in the centre, it plays the egg
 * animation and fanfare and counts an interlevel event. It also grants achievements at levels 10,
 * 30 and 60 and then calls the ad logic.
 */
using UnityEngine;

public class ClassSliderCompleteLevel : ClassSliderPause
{
	public ClassEggcellent eggxellent;

	public AudioClip soundFanfar;

	override public void Start ()
	{
		base.Start ();

		eggxellent.stopAnimate ();

		// Outside kids mode, from level 3 onward, the inherited timer starts at 60 instead of its
		// default.
		if((ClassFlags.IsKids == false) && ClassLevelController.NumLevel >= 3)
		{
			timerStart = 60;
		}
	}



	override public void stopedInCenter()
	{
		base.stopedInCenter ();		 

		waitAnim ();

		ClassPreloader.AddCountInterLevelHappened(1);

		if(ClassLevelController.NumLevel == 10)
		{
			ClassAchievements.MakeAchiByName (ClassAchievements.BIT_10_LEVELS);
		}

		if(ClassLevelController.NumLevel == 30)
		{
			ClassAchievements.MakeAchiByName (ClassAchievements.BIT_30_LEVELS);
		}

		if(ClassLevelController.NumLevel == 60)
		{
			ClassAchievements.MakeAchiByName (ClassAchievements.BIT_60_LEVELS);
		}

		ClassAchievements.UpdateAchievementsAndLeaderboards ();

		debugConsol.text += "NumLevel%3="+ClassLevelController.NumLevel%3;
		// The base stopedInCenter has just shown the coin counter. It is hidden again for levels
		// up to 3 and in kids mode.
		if(ClassLevelController.NumLevel <= 3)
		{
			coinsСounter.SetActive (false);
		}

		if(ClassFlags.IsKids == true)
		{
			coinsСounter.SetActive (false);
		}

		ClassPreloader.showAdMobeAfterLevel (ClassLevelController.NumLevel, debugConsol);

		ClassPreloader.TestIsAdInMenuLoaded (null,0);

		ClassSound.Play (soundFanfar, 0.7f);
	}

	private void waitAnim()
	{
		print ("ClassSliderCompleteLevel waitAnim");

		eggxellent.playAnimate ();
	}

	public void clickNextFromComplete()
	{
		ClassSound.Play (soundClick);
		ClassLevelController.LevelController.NEXT_LEVEL_FROM_COMPLETE ();
	}
}

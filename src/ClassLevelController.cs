/*
 * Runs one level scene. On start it clears pause and mouse state, takes the scene's build index as
 * the level number, sizes the camera, shows the level label and subscribes to piggy-death and
 * rope-start notifications. Each unpaused frame it turns the left button's press and release edges
 * into mouse notifications that carry the world point. A win (all acorns eaten, or a skip) and a
 * loss (piggy died or acorn lost) both pause play: a win writes progress to PlayerPrefs and opens
 * the completion slider, and a loss reloads the scene after a counted wait. Scene-leaving methods
 * clear static mouse state before fading out, and destroy unsubscribes and clears statics.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class ClassLevelController : ClassBaseGameObject {
	
	/// <summary>
	/// Static and set from the active scene's build index, so level numbers are scene indices.
	/// </summary>
	public static int 	NumLevel;
	[HideInInspector]
	public float 		outScreenX;
	[HideInInspector]
	public float 		outScreenY;
	/// <summary>
	/// Static; while true, Update skips mouse handling. Both a win and a loss set it.
	/// </summary>
	public static bool  IsGamePlayPause;
	/// <summary>
	/// When true, every dynamic object is put to sleep after the 30-step settle in
	/// setAllDynamicSleep.
	/// </summary>
	public bool			isAllToAleep;
    public float		k_MaxMinX = 2.0f; 
	public float		k_MaxMinY = 2.0f;
	public float 		k_timeLiveOskolok = 1.0f;
    public float		k_FadeOutOskolok = 1.0f;
	public bool 		isOskolokConnected = true;
	
	public static ClassLevelController LevelController;
	
	/// <summary>
	/// isLevelLose makes the loss handling run once, and it blocks later acorn wins and the
	/// completion slider.
	/// </summary>
	bool isLevelLose;
	bool isLevelOver;
	bool isLevelPassed;
	
	int 			indAudio;
	
	public static bool isMouseDown;
	/// <summary>
	/// World point of the last press or release, with z forced to 0.
	/// </summary>
	public Vector3 mousePosition; //mouseDown mousePosition =  point position
	
	public static string 	EVENT_MOUSE_DOWN = "EVENT_MOUSE_DOWN";
	public static string	EVENT_MOUSE_UP =  "EVENT_MOUSE_UP";
	
	
	public static string  GamePassed = "GamePassed";

	public override void Start ()
	{
		base.Start();
		
		ClassButMusic.TestMode();
		ClassButSound.TestMode();
		
		ClassUnityAds.IsWasUnityAd = false;
		
		IsGamePlayPause = false;
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.orientation = ScreenOrientation.AutoRotation;
		
		outScreenX = worldScreenSize.x * k_MaxMinX;
		outScreenY = worldScreenSize.y * k_MaxMinY;
		
		LevelController = this;
		
		isLevelPassed = false;
		TimeWaitLose = 0;
		
		// Each later PlayerPrefs key for this level is built from this index.
		NumLevel = SceneManager.GetActiveScene().buildIndex;
		
		Camera.main.orthographicSize = ClassMath.GetSizeForCamera();
		
		ClassLevelMenu.ShowNumLevel(NumLevel);
		PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, NumLevel);
		
		// Both callbacks are removed in destroy with the same method references; the two must stay
		// paired.
		NotificationCenter.getI.addCallback(ClassPiggy.PIGGY_DIED, piggyDied);
		NotificationCenter.getI.addCallback(ClassRope.ROPE_STARTED, wakeUpObjects);
		
		render.enabled = false;
		StartCoroutine(setAllDynamicSleep());
	}
	
	void Awake() {
        if (ClassFlags.IsKids)
        {
            ClassFlags.IsEasyLevels = true;
        }
    }
	
	//----------------------------
	IEnumerator setAllDynamicSleep () {
		
		// Counts 30 fixed steps. On the first step it resets static state and initialises
		// ClassPelena, and after the last step it sleeps all dynamic objects if isAllToAleep is
		// set.
		int t = 0;
		while (t < 30) {
			yield return new WaitForFixedUpdate();
			if (t == 0) {
				ResetLevelObjectsStatic ();
				ClassPelena.Init();
			} 
			t++;
		}
		if (isAllToAleep) {
			ClassDynamicObjects.SetAllToSleep();
		}
	}
	
	/// <summary>
	/// A rope start wakes every dynamic object, which undoes the sleep set at level start.
	/// </summary>
	void wakeUpObjects(object sender) {
		ClassDynamicObjects.SetAllWakeUp();
	}
	
	public override void Update () {
		base.Update();
		// While paused no edges are posted. A button released during a pause keeps isMouseDown
		// true until the first unpaused frame, which then posts the release.
		if (IsGamePlayPause) return;			
		
		//check mouse button____________________________________________________
		
		if (Input.GetMouseButton(0)) {
			// The static isMouseDown holds the previous state, so each press posts one down event
			// and each release one up event.
			if (isMouseDown==false) {
				isMouseDown = true;
				mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition); 
				mousePosition.z = 0;
				  
				NotificationCenter.getI.postNotification(EVENT_MOUSE_DOWN,this);
			}
		} else {
			if (isMouseDown) {
				isMouseDown = false;
				mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				mousePosition.z = 0;
				
				NotificationCenter.getI.postNotification(EVENT_MOUSE_UP,this);
			} 
		}
	}
	
	public void acornEated() {
        if (isLevelLose)
        {
			return;
		}
        // Pre-decrement: with 3 acorns the third one eaten brings the count to 0 and wins. Once
        // the count is below 0 it can't hit 0 again.
        if (--ClassAcorn.CountAcornsOnLevel == 0)
        {
			levelWinFromGame();
		}
	}
	
	/// <summary>
	/// Returns false at the first level from 1 to CountLevels with no passed flag. If CountLevels
	/// is 0 or less, the loop is skipped and it returns true.
	/// </summary>
	bool getIsGamePassed() {
		for (int a = 1; a<=ClassFlags.CountLevels ; a++)
		{
			if (PlayerPrefs.GetInt(ClassIconLevel.PassedLevel+a) == 0) {
				return false;
			}
		}
		return true;
	}
	
	public void levelWinFromGame() {
		print("ClassLevelController levelWinFromGame");
		ClassPiggy.StartAllRadost();
		levelPassed();
			
		// The slider opens 3.5 s after the piggies start their joy animation. A skip opens it at
		// once.
		Invoke("ShowSliderCompleteLevel", 3.5f);
		
	}
	
	public void levelWinFromSkip () {
		levelPassed(0);
		ShowSliderCompleteLevel();
	}
	
	/// <summary>
	/// isNoSkip is 1 for a level won by play and 0 for a skip.
	/// </summary>
	void levelPassed(int isNoSkip = 1) {
		
		print("ClassLevelController levelPassed isNoSkip="+isNoSkip);
		
		isLevelPassed = true;
		isLevelOver = true;
		isLevelLose = false;
		
		IsGamePlayPause = true;
		
		// Stops a running lose countdown so it can't reload the scene after this win.
		if (coroutineWaitLose != null) {
			StopCoroutine(coroutineWaitLose);
		}
		
		PlayerPrefs.SetInt(ClassIconLevel.PassedLevel+NumLevel, 1);
	    
		// The no-skip flag is written only while it isn't already 1, so a later skip can't
		// downgrade a level that was once won by play.
		if (PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel + NumLevel) != 1)
		{
	        PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + NumLevel, isNoSkip);
		}
		
        int maxScore = PlayerPrefs.GetInt(ClassIconLevel.MaxScoreLevel + NumLevel);
        int currScore = ClassScores.Scores;
		// The score is saved only when it beats the stored maximum; a missing key reads as 0.
		if (maxScore < currScore)
		{	
			maxScore = currScore;
	        PlayerPrefs.SetInt(ClassIconLevel.ScoreLevel + NumLevel, currScore);
	        PlayerPrefs.SetInt(ClassIconLevel.MaxScoreLevel + NumLevel, maxScore);
        }
        
        int IsGamePassed = PlayerPrefs.GetInt(GamePassed);
        int NextLevel = NumLevel+1;
        
        int IsOpenNextLevel = PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + NextLevel);
        
        // Example: level 4 passed with OpenLevel5 unset, so 5 is stored as ready to open. If level
        // 5 is already open and 4 isn't the last level, 5 becomes the current level.
        if (IsOpenNextLevel == 0) PlayerPrefs.SetInt(ClassIconLevel.NumLevelReadyForOpen, NumLevel+1);
        else if (NumLevel != ClassFlags.CountLevels) {
        	PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, NextLevel);
        }
		
		ClassScores.isStopScore = true;
		
	}
	
	void ShowSliderCompleteLevel () {
        print("ClassLevelController ShowSliderCompleteLevel");
		// A loss during the 3.5 s delay stops the slider from showing.
		if (!isLevelLose) ClassLevelMenu.m_Instance.showSliderCompleteLevel();
	}
	
	void gamePassed() {
	}
	
	void piggyDied(object sender) {
		if (!isLevelLose) {
			levelLose();
			// After a piggy death the scene reloads 230 fixed steps later, and the fail sound
			// plays at step 70.
			coroutineWaitLose = StartCoroutine(waitLevelLose());
		}
	}
	
	public void acornLose() {
		if (!isLevelLose) {
			levelLose ();
			// After a lost acorn the wait is also 230 steps, but the fail sound plays at step 1.
			coroutineWaitLose = StartCoroutine(waitLevelLose(230, 1));
		}
	}
	
	/// <summary>
	/// Running it again does nothing, so piggy death and acorn loss can't stop the music or start
	/// the horror animation twice.
	/// </summary>
	void levelLose() {
	   if (!isLevelLose) {
		  isLevelLose = true;
		  isLevelOver = true;
		  
		  IsGamePlayPause = true;
			
		  ClassPiggy.SetUzhasAll();
          ClassMusic.StopMusic();
	   }
	}
	/// <summary>
	/// Resets the shared counter, which pushes back the reload of a running lose wait.
	/// </summary>
	public void resetTimeWaitLose () {
		TimeWaitLose = 0;
	}
	
	static int TimeWaitLose = 0;
	Coroutine coroutineWaitLose;
	/// <summary>
	/// Counts fixed steps in the static TimeWaitLose and then reloads the level. The fail sound is
	/// skipped if the level was passed in the meantime.
	/// </summary>
	IEnumerator waitLevelLose (int timePauseReset = 230, int timePauseSoundFail = 70) {
		TimeWaitLose = 0;
		while (TimeWaitLose < timePauseReset) {
			yield return new WaitForFixedUpdate();
			if (TimeWaitLose == timePauseSoundFail && !isLevelPassed) {
				ClassSound.Play("Sounds/Level/levelLose2");
			}
			TimeWaitLose ++;
		}
		
		RESET();
		
	}
	
	//----------------------------
	static void ResetLevelObjectsStatic() {
		isMouseDown = false;
	}
	
	/// <summary>
	/// Marks the current level as opened, then loads the next scene by index.
	/// </summary>
	public void NEXT_LEVEL_FROM_PAUSE () {
		unloadCurrentLevel();
        PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + NumLevel, 1);
        NumLevel++;
        AutoFade.LoadLevelByInd(NumLevel, 0.5f, 0.5f, Color.black);
	}
	
	/// <summary>
	/// NumLevel is incremented first, so NumLevel-1 below refers back to the level just completed.
	/// </summary>
	public void NEXT_LEVEL_FROM_COMPLETE () {
		IsGamePlayPause = true;
        NumLevel++;
        unloadCurrentLevel();
        if (ClassFlags.IsNextLevelWithNoSelector) {
        	//новый метод когда нужно перейти к сл. уровню без экрана selector
        	PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + (NumLevel-1), 1);
			AutoFade.LoadLevelByInd(NumLevel, 0.5f, 0.5f, Color.black);
		} else {
	        SELECTOR();
		}
        
	}
	
	//----------------
	public void RESET () {
		unloadCurrentLevel();
		AutoFade.LoadLevelByInd(NumLevel, 0.5f, 0.5f, Color.black);
	}
	/// <summary>
	/// The shop methods store in PlayerPrefs which shop tab to open, then load the Shop scene.
	/// </summary>
	public static void SHOP_COINTS () {
		unloadCurrentLevel();
		PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.COINTS);
		AutoFade.LoadLevel("Shop", 0.3f, 0.3f, Color.black, true, true);
	}
	public static void SHOP_WARDROBE () {
		unloadCurrentLevel();
		PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.WARDROBE);
        AutoFade.LoadLevel("Shop", 0.3f, 0.3f, Color.black, true, true);
	}
    public static void SHOP_NOADS () {
        unloadCurrentLevel();
        PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.REMOVEADS);
        AutoFade.LoadLevel("Shop", 0.3f, 0.3f, Color.black, true, true);
    }
	public void SELECTOR () {
		unloadCurrentLevel();
		AutoFade.LoadLevel("Selector", 0.5f, 0.5f, Color.black, true, true);
	}
	
	public void MENU () {
		unloadCurrentLevel();
		AutoFade.LoadLevel("Menu", 0.5f, 0.5f, Color.black, true, true);
	}
	
	static void unloadCurrentLevel() {
        ResetLevelObjectsStatic();
	}
	
	
	/// <summary>
	/// Clears static state that outlives the scene: mouse flag, acorn count and controller
	/// reference. This way the next level starts from zero.
	/// </summary>
	public override void destroy() {
		isMouseDown = false;
        NotificationCenter.getI.removeCallback(ClassPiggy.PIGGY_DIED, piggyDied);
		NotificationCenter.getI.removeCallback(ClassRope.ROPE_STARTED, wakeUpObjects);
		ResetLevelObjectsStatic();
        ClassEggShapka.clearStatic();
        ClassAcorn.CountAcornsOnLevel = 0;
		LevelController = null;
		base.destroy();
    }
}

/*
 * Drives one level-selection icon: its look comes from PlayerPrefs keys built from a prefix plus
 * numLevel, and the icon ends up locked, open, passed, current or temporarily open. Every started
 * icon joins the static ArrIcons list, which CancelCurrent uses to clear the current marker and
 * GetCurrentPositionY uses to find the current icon. When the stored ready-to-open number matches
 * a level, that level opens itself after a 1.2 s delay, plays a sound, becomes current and scrolls
 * the selector to itself. A tap loads the scene whose index equals numLevel, but only if the icon
 * is open or temporarily open and the selector was not just dragged.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ClassIconLevel : ClassMyObject {

	/// <summary>
	/// Per-level keys add the level number to the prefix, e.g. OpenLevel with numLevel 3 gives
	/// "OpenLevel3"; NumCurrentLevel, NumLevelReadyForOpen, IS_GAMEOVER and MAX_LEVELS are used
	/// unchanged.
	/// </summary>
	public static string OpenLevel = "OpenLevel";
	public static string IsStoryWas = "IsStoryWas";
	public static string NumCurrentLevel = "NumCurrentLevel";
	public static string PassedLevel = "PassedLevel";
	public static string NoSkipLevel = "NoSkipLevel";
	public static string ScoreLevel = "ScoreLevel";
	public static string MaxScoreLevel = "MaxScoreLevel";
	public static string NumLevelReadyForOpen = "NumLevelReadyForOpen";
	public static string IS_GAMEOVER = "IS_GAMEOVER";
	public static string MAX_LEVELS = "MAX_LEVELS";

	public int numLevel;
	bool isOpen;
	bool isOpenTemp;
	/// <summary>
	/// Kept as the raw PlayerPrefs int; 1 means passed.
	/// </summary>
	int isPassed;
	bool isCurrent;
	
	/// <summary>
	/// Icons whose Start has run and that are not yet destroyed; CancelCurrent and
	/// GetCurrentPositionY iterate it.
	/// </summary>
	static ArrayList ArrIcons = new ArrayList();
	
	public Text scoreText;
	public GameObject picClose;
	public GameObject picCurrent;
	public GameObject picSvet;
	public GameObject picLock;
	public Button butOpen;
	public Button butPassed;
	public Text textLevelOpen;
	public Text textLevelPassed;
	
	AudioClip soundClick;
	
	public override void Start () {
		base.Start();
		
		soundClick = ClassSound.GetAudioclipByName("Sounds/clickBut");
		
		textLevelOpen.text = numLevel.ToString();
		textLevelPassed.text = numLevel.ToString();
		picCurrent.SetActive(false);
		picSvet.SetActive(false);
		// Resets to the locked look before loading; with IsOpenAllLevels, close switches at once
		// to the temporary-open state.
		close();
		
		loadShareData();
		
		// Added only after loading, so a setCurrent during loadShareData clears other icons that
		// have already started.
		ArrIcons.Add(this);
	} 
	
	void loadShareData() { 
		// A missing key reads as 0, so a level is closed unless saved open; level 1 always counts
		// as open.
		int isOpen = PlayerPrefs.GetInt(OpenLevel+numLevel);
		if(isOpen==1 || numLevel==1) {
			open();
			
			int currentLevel = PlayerPrefs.GetInt(NumCurrentLevel);
			if(numLevel==currentLevel) {
				setCurrent();
			}
			
			isPassed = PlayerPrefs.GetInt(PassedLevel+numLevel);
			if(isPassed==1) {
				setPassed();
			}

			// Runs after setPassed, so a passed level without the NoSkipLevel flag falls back to
			// the closed look with its numbers shown.
			testSkipLevel();
			
			// In kids mode, the current level with NoSkipLevel still 0 replays the delayed opening
			// instead of staying current.
			if(ClassFlags.IsKids) {
				int numLevelReadyForOpen = PlayerPrefs.GetInt(NumLevelReadyForOpen);
				bool isNoSkipLevel = PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel+numLevel) == 0;
				print("ClassIconLevel ClassFlags.IsKids==true numLevel="+numLevel+"   numLevelReadyForOpen="+numLevelReadyForOpen);
				if(numLevel == currentLevel) {
					print("ClassIconLevel ClassFlags.IsKids==true numLevel="+numLevel+"   currentLevel="+currentLevel);
					if(isNoSkipLevel) {
						Invoke("openReadyLevel",1.2F);
					} else {
					setCurrent();
					}
				}
			}
			
			// A score of 0 (or none saved) hides the score text.
			int score = PlayerPrefs.GetInt(ScoreLevel+numLevel);
			if(score>0) {
				scoreText.text = score.ToString();
			}
			else {
				scoreText.enabled = false;
			}
		} else {
			close();
			// A closed level opens itself only when its number equals the stored ready number;
			// openReadyLevel sets that number to 0, so this happens once.
			int numLevelReadyForOpen = PlayerPrefs.GetInt(NumLevelReadyForOpen);
			if(numLevelReadyForOpen==numLevel) {
				Invoke("openReadyLevel",1.2F);
			} 
		}
	}
	
	public void open() {
		// The guard skips the visuals on repeat calls; the OpenLevel write makes the unlock
		// persist.
		if(!isOpen) {
			butOpen.gameObject.SetActive(true);
			picSvet.SetActive(true);
			picLock.SetActive(false);
			butPassed.gameObject.SetActive(false);
			picClose.SetActive(false);
			textLevelOpen.enabled = true;
			textLevelPassed.enabled = true;
			PlayerPrefs.SetInt(OpenLevel+numLevel, 1);
			isOpen = true;
		}
	}
	
	public void setPassed() {
		butPassed.gameObject.SetActive(true);
		butOpen.gameObject.SetActive(false);
		picSvet.SetActive(false);
		picClose.SetActive(false);
		picLock.SetActive(false);
		textLevelOpen.enabled = true;
		textLevelPassed.enabled = true;
		PlayerPrefs.SetInt(PassedLevel+numLevel, 1);
		// The first pass of the last level (MAX_LEVELS not yet equal to CountLevels) plays the
		// menu music and sets IS_GAMEOVER; writing MAX_LEVELS stops this from repeating.
		if(numLevel==ClassFlags.CountLevels && PlayerPrefs.GetInt(MAX_LEVELS)!=ClassFlags.CountLevels) {

			ClassMusic.PlayMusic(ClassSound.GetAudioclipByName("Sounds/Menus/musMenu"),0.8f,true);
			PlayerPrefs.SetInt(IS_GAMEOVER,1);
			PlayerPrefs.SetInt(MAX_LEVELS,ClassFlags.CountLevels);
		}
	}
	
	
	public void close () {
		picLock.SetActive(true);
		picClose.SetActive(true);
		butOpen.gameObject.SetActive(false);
		picSvet.SetActive(false);
		butPassed.gameObject.SetActive(false);
		textLevelOpen.enabled = false;
		textLevelPassed.enabled = false;
		scoreText.enabled = false;
		isOpen = false;
		
		if(ClassFlags.IsOpenAllLevels) {
			openTemp();
		}
	}
	
	
	public void setCurrent() {
		// CancelCurrent clears every registered icon, this one included, and the lines below then
		// mark this one again.
		int currentLevel = PlayerPrefs.GetInt(NumCurrentLevel); 
		if(currentLevel!=numLevel) {
			CancelCurrent();
		}
		PlayerPrefs.SetInt(NumCurrentLevel,numLevel);
		picCurrent.SetActive(true);
		picSvet.SetActive(true);
		picLock.SetActive(false);
		isCurrent=true;
	}
	
	public void setUncurrent() {
		picCurrent.SetActive(false);
		picSvet.SetActive(false);
		isCurrent=false;
	}
	
	public static void CancelCurrent () {
		foreach(ClassIconLevel icon in ArrIcons) {
			icon.setUncurrent();
		}
	}
	
	/// <summary>
	/// Returns the y of the first icon flagged current, or 0 when none is.
	/// </summary>
	public static float GetCurrentPositionY() {
		foreach(ClassIconLevel icon in ArrIcons) {
			if(icon.isCurrent) {
				return icon.transform.position.y;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Also saves the passed and NoSkipLevel flags, so testSkipLevel will not close this level
	/// again later.
	/// </summary>
	void openTemp() {
		open();
		setPassed();
		textLevelOpen.enabled = true;
		textLevelPassed.enabled = true;
		isOpenTemp = true;
		isOpen = true;
		PlayerPrefs.SetInt(NoSkipLevel+numLevel, 1);
	}
	
	/// <summary>
	/// isOpenTemp keeps the icon clickable even though close left isOpen false.
	/// </summary>
	void testSkipLevel() {
		if(isPassed==1 && PlayerPrefs.GetInt(NoSkipLevel+numLevel)==0) {
			close();
			textLevelOpen.enabled = true;
			textLevelPassed.enabled = true;
			picLock.SetActive(false);
			isOpenTemp = true;
		}
	}


	public static bool GetIsLevelOpen(int numberLevel) {
		int open = PlayerPrefs.GetInt(OpenLevel+numberLevel);
		return open==1;
	}
	public static bool GetIsLevelPassed(int numberLevel) {
		int passed = PlayerPrefs.GetInt(PassedLevel+numberLevel);
		return passed==1;
	}
	
	
	void openReadyLevel() {
		ClassSound.Play("Sounds/Menus/openNextLevel",0.8f,false);

		// The ready number is cleared before opening, so later loads do not replay the animation.
		PlayerPrefs.SetInt(NumLevelReadyForOpen,0);
		open();
		setCurrent();
		ClassSelectorScroll.SelectorScroll.goNewPosY(transform.position.y);
	}
	
	public void clickSelect() {
		// A drag that ends over the icon does not count as a click.
		if(ClassSelectorScroll.SelectorScroll.isMoveWas) {
			return;
		}
		if(!isOpen && !isOpenTemp) {
			return;
		}
		ClassSound.Play(soundClick,0.5F,false,true);
		ClassSelectorScroll.SelectorScroll.clickOnIconLevel();
		ClassLinks.Analytic_CkickStartLevel_SELECTOR(numLevel);
		AutoFade.LoadLevelByInd(numLevel,0.5F,0.5F,Color.black);
	}

	/// <summary>
	/// Removes the icon from ArrIcons so the static iterations skip destroyed icons.
	/// </summary>
	public override void destroy () {
		ArrIcons.Remove(this);
		base.destroy();

	}

}

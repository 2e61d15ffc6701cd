/*
 * Runs a shop screen with three tab panels (coins, wardrobe, remove-ads). Each panel is a strip of
 * icons that you drag sideways, and it snaps so that the chosen icon sits at world x = 0. A tab
 * click points movePanel at that tab's panel and restores its saved icon number. It then starts
 * firstUpdate, which gathers the tagged icons and jumps to that icon. The mouse handlers drive the
 * drag. On release, moveToTarget tweens to the chosen icon and saves its number. Other scripts
 * read the static ShopScroll and the static move and lock flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ClassShopScroll : MonoBehaviour
{

	private GameObject movePanel;
	public GameObject movePanelCoints;
	public GameObject movePanelWardrobe;
	public GameObject movePanelRemoveAds;

	public Button butCoints;
	public Button butWardRobe;
	public Button butRemoveAds;
	public Button butRestore;

	private GameObject currentIcon;

	private bool isDown;

	private Vector3 downMousePos;
	private Vector3 startPanelPos;
	private Vector3 targetMovePanelPos;
	private Vector3 lastPanelPos;

	/// <summary>
	/// Icon number that the next firstUpdate centres on. Each tab click method loads it from
	/// PlayerPrefs, with a default that differs per tab.
	/// </summary>
	private int curNumIcon;
 
	/// <summary>
	/// Key of the open tab. It is also the PlayerPrefs key under which moveToTarget stores the
	/// selected icon number, and under which the click methods read it back.
	/// </summary>
	public string nameOpenMode;
	private ArrayList arrSliderBut = new ArrayList();

	public static string PREFS_NAME_OPEN = "PREFS_NAME_OPEN";
	public static string COINTS = "COINTS";
	public static string WARDROBE = "WARDROBE";
	public static string REMOVEADS = "REMOVEADS";

	public static string WARDROBE_SELECTED_WAS = "WARDROBE_SELECTED_WAS";

	public static string NameSliderFrom = "Selector";
	public static ClassShopScroll ShopScroll;
	/// <summary>
	/// Set once a drag passes 0.2 world units. ClassSliderCoints.clickIconCoints checks it so that
	/// a swipe over an icon is not taken as a tap. It is cleared on mouse down and by stopTween.
	/// </summary>
	public static bool IsWasMove;

	public static bool IsLockMove = false;

	public AudioClip soundClick;
	public AudioClip soundClickIcon;
	public Text textConnecting;
	public Text debugConsol;
	private bool isWithSound;

	void Start ()
	{
		debugConsol.gameObject.SetActive(ClassFlags.IsShowDebug);
		ShopScroll = this;

		string nameOpenFirst = PlayerPrefs.GetString(PREFS_NAME_OPEN, COINTS);

		isWithSound = false;
		textConnecting.gameObject.SetActive(false);
		if(nameOpenFirst == COINTS)
		{
			clickCoints();
		}
		if(nameOpenFirst == WARDROBE)
		{
			clickWardrobe();
		}
		if(nameOpenFirst == REMOVEADS)
		{
			clickRemoveAds();
		}
		isWithSound = true;

		IsWasMove = false;
	}

	private int n;
	/// <summary>
	/// Parks the panel at y = 1000 and activates it, then waits four fixed updates (n runs 1 to 4)
	/// before placing it at the origin. It rebuilds arrSliderBut from the sliderButShop tag, then
	/// jumps without a tween to icon curNumIcon. The tag lookup returns only active objects, so
	/// icons on the two deactivated panels are not collected.
	/// </summary>
	IEnumerator firstUpdate()
	{
		movePanel.transform.position = new Vector2(0,1000);
		movePanel.SetActive (true);
		while(++n < 5)
		{
			yield return new WaitForFixedUpdate ();
		}

		movePanel.transform.position = new Vector2(0,0);

		arrSliderBut.Clear();
		var arrButs = GameObject.FindGameObjectsWithTag ("sliderButShop");
		foreach (GameObject curBut in arrButs) 
		{
			arrSliderBut.Add (curBut);
		}
			
		currentIcon = getIconByNum (curNumIcon);
		moveToTarget (currentIcon, false);

		n = 0;

		// On the coins tab, the store connection text is checked again once the panel is in place.
		if (nameOpenMode == COINTS) 
		{
			movePanelCoints.GetComponent<ClassSliderCoints> ().testConnected ();
		}
			
	}
	void OnMouseDown()
	{
		if(IsLockMove == true) return;

		isDown = true;
		IsWasMove = false;

		iTween.Stop (movePanel);

		downMousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		startPanelPos = movePanel.transform.position;
	}

	void OnMouseOver()
	{
		if(IsLockMove == true) return;

		if(isDown == true)
		{
			var curDownMousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			var dx = curDownMousePos.x - downMousePos.x;
			lastPanelPos = movePanel.transform.position;
			// Only x follows the pointer. For example, a start x of 2 with the pointer moved by
			// −1.5 puts the panel at 0.5.
			movePanel.transform.position = new Vector3(startPanelPos.x + dx, startPanelPos.y, startPanelPos.z);
			if(IsWasMove == false && Mathf.Abs(dx)>0.2)
			{
				IsWasMove = true;
			}
		}
	}

	/// <summary>
	/// The snap target is the icon nearest x = 0. If a real drag still ends nearest the current
	/// icon, the target becomes its neighbour in the direction of the last frame's motion, so a
	/// short flick still changes icon.
	/// </summary>
	void OnMouseUp()
	{
		isDown = false;
		if(IsLockMove == true) return;

		var target = getNeastTarget ();

		if (IsWasMove == true)
		{
			if (target == currentIcon) 
			{
				// Only the final frame's direction counts. Leftward motion (dx < 0) gives d = −1,
				// so nextInd = numIcon + 1; rightward motion gives numIcon − 1.
				float dx = movePanel.transform.position.x - lastPanelPos.x;
				if (Mathf.Abs (dx) != 0) {
					int d = 1;
					if (dx < 0)
						d = -1;
					var lastInd = target.GetComponent<ClassIconButSliderShop> ().numIcon;
					var nextInd = lastInd - d;

					// With icons numbered 1..Count, clamping at the first or last icon gives back
					// the current icon, so the panel snaps back to where it was.
					nextInd = Mathf.Clamp (nextInd, 1, arrSliderBut.Count);
					target = getIconByNum (nextInd);

				}

			}
		} 

		moveToTarget (target);
			
	}

	GameObject getIconByNum(int numIcon)
	{
		foreach (GameObject curIvon in arrSliderBut) 
		{
			var cInd =  curIvon.GetComponent<ClassIconButSliderShop> ().numIcon;
			if(cInd == numIcon) return curIvon;
		}
		return null;
	}
	/// <summary>
	/// Picks the icon with the smallest absolute world x, which is the snap point. If arrSliderBut
	/// is empty it returns null, and on a tie the earlier icon wins.
	/// </summary>
	GameObject getNeastTarget()
	{
		float bestDistance = float.MaxValue;
		GameObject neastIcon = null;

		foreach (GameObject curIvon in arrSliderBut) 
		{
			float distance = Mathf.Abs(curIvon.transform.position.x);

			if(distance < bestDistance)
			{
				bestDistance = distance;
				neastIcon = curIvon;
			}

		}
	
		return neastIcon;
	}

	/// <summary>
	/// Shifts the panel by −target.x. For example, a panel at x 3 with its target at x 1.2 moves to
	/// x 1.8. It tweens over 0.8 s, or jumps when isWithMove is false, and then saves the icon
	/// number under nameOpenMode.
	/// </summary>
	void moveToTarget(GameObject target, bool isWithMove = true)
	{
		if(target == null) return;

		currentIcon = target;

		Vector3 movePanelPos = movePanel.transform.position;

		targetMovePanelPos = new Vector3(movePanelPos.x - target.transform.position.x, movePanelPos.y, movePanelPos.z);

		if(isWithMove == true)
		{
			Hashtable hash = new Hashtable();

			hash.Add("position", targetMovePanelPos);
			hash.Add("time", 0.8f);

			hash.Add("oncomplete", "stopTween"); 
			iTween.MoveTo(movePanel, hash);
		}
		else
		{
			movePanel.transform.position = targetMovePanelPos;
		}

		int numIcon = target.GetComponent<ClassIconButSliderShop> ().numIcon;
		PlayerPrefs.SetInt(nameOpenMode, numIcon);
	}

	void stopTween()
	{
		IsWasMove = false;
	}

	public void clickWardrobe()
	{
		if(nameOpenMode==WARDROBE) return;

		nameOpenMode = WARDROBE;
		curNumIcon = PlayerPrefs.GetInt(WARDROBE,2);

		movePanel = movePanelWardrobe;
		movePanelCoints.SetActive (false);
		movePanelRemoveAds.SetActive (false);

		setDeactivateBut(butCoints);
		setDeactivateBut(butRemoveAds);
		setActivateBut(butWardRobe);

		IsLockMove = false;

		findNeedsIcon ();

		textConnecting.gameObject.SetActive (false);
		butRestore.gameObject.SetActive (false);

		if(ClassFlags.IsKids == true)
		{
			var img = butWardRobe.transform.FindChild ("Image").gameObject.GetComponent<Image>();
			var nonColor = new Color (1, 1, 1, 0);
			img.color = nonColor;
			butWardRobe.image.color = nonColor;
		}
		PlayerPrefs.SetInt (WARDROBE_SELECTED_WAS, 1);
	}

	/// <summary>
	/// Defaults to icon 3. The failed-initialisation check runs last, so "Connection Failed"
	/// replaces the connecting text. Unlike the other two tabs, this one leaves IsLockMove
	/// unchanged.
	/// </summary>
	public void clickCoints(bool isFromNotEnothMoney = false)
	{
		if(nameOpenMode==COINTS) return;

		nameOpenMode = COINTS;
		curNumIcon = PlayerPrefs.GetInt(COINTS,3);

		movePanel = movePanelCoints;
		movePanelWardrobe.SetActive (false);
		movePanelRemoveAds.SetActive (false);

		setDeactivateBut(butWardRobe);
		setDeactivateBut(butRemoveAds);
		setActivateBut(butCoints);

		if(isFromNotEnothMoney == true)
		{
			textConnecting.text = "CONNECTING TO STORE...";
			textConnecting.gameObject.SetActive(true);
		}

		if(Purchaser.IsInitialized == false)
		{
			textConnecting.gameObject.SetActive(true);
			textConnecting.text = "CONNECTING TO STORE...";
		}

		if(Purchaser.IsInitializedFailed == true)
		{
			textConnecting.gameObject.SetActive(true);
			textConnecting.text = "Connection Failed";
		}

		findNeedsIcon ();

		butRestore.gameObject.SetActive (false);
	}

	/// <summary>
	/// The last line decides whether the text is visible: it stays shown only while
	/// Purchaser.IsInitialized is false, whatever message was set above.
	/// </summary>
	public void clickRemoveAds()
	{
		if(nameOpenMode==REMOVEADS) return;

		if(Purchaser.IsInitialized == false)
		{
			textConnecting.gameObject.SetActive(true);
			textConnecting.text = "CONNECTING TO STORE...";
		}

		if(Purchaser.IsInitializedFailed == true)
		{
			textConnecting.gameObject.SetActive(true);
			textConnecting.text = "Connection Failed";
		}

		nameOpenMode = REMOVEADS;
		curNumIcon = PlayerPrefs.GetInt(REMOVEADS,1);

		movePanel = movePanelRemoveAds;
		movePanelWardrobe.SetActive (false);
		movePanelCoints.SetActive (false);

		setDeactivateBut(butWardRobe);
		setDeactivateBut(butCoints);
		setActivateBut(butRemoveAds);

		IsLockMove = false;

		findNeedsIcon ();
		textConnecting.gameObject.SetActive (!Purchaser.IsInitialized);
	}

	void setDeactivateBut(Button but)
	{
		var img = but.transform.FindChild ("Image").gameObject.GetComponent<Image>();
		img.color = Color.grey;
		but.image.color = Color.grey;
		but.transform.localScale = new Vector3 (1f, 1f, 0);
		but.enabled = true;
	}

	/// <summary>
	/// Marks the open tab as white and 10% larger, and disables its Button so it cannot be clicked
	/// again.
	/// </summary>
	void setActivateBut(Button but)
	{
		var img = but.transform.FindChild ("Image").gameObject.GetComponent<Image>();
		img.color = Color.white;
		but.image.color = Color.white;
		but.transform.localScale = new Vector3 (1.1f, 1.1f, 0);
		but.enabled = false;
	}

	public void clickMenu()
	{
		if(AutoFade.NameLastLevel == string.Empty)
		{
			AutoFade.LoadLevelByInd(AutoFade.NumLastLevel, 0.5f, 0.5f, Color.black);
		}
		else
		{	
			AutoFade.LoadLevel(AutoFade.NameLastLevel, 0.3f, 0.3f, Color.black, true, true);
		}
	}

	public void findNeedsIcon()
	{
		StartCoroutine (firstUpdate ());
	}

	void OnDestroy()
	{
		nameOpenMode = string.Empty;
		ShopScroll = null;
	}

}

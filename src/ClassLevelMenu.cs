/*
 * Holds the in-level HUD: pause, ads, more-games and skip buttons plus two level labels. The
 * static Instance returns the scene's menu, or instantiates the "levelMenu" resource when there is
 * none, so static helpers such as ShowNumLevel and HideShowAllButtons always have an object to
 * work on. From level 3 on, either ads or more-games is shown, depending on the level's parity.
 * Clicking more-games hides every button until the promo's close notification arrives.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClassLevelMenu : ClassMyObject {
	
	public static ClassLevelMenu m_Instance = null;
	
	public bool isWasUnityAd;
	
	public Button butPause;
    public Button butAds;
    public Button butMoregames;
    public Button butSkip;
	
	public Text textLevel;
    public Text textLevelBlack;
	
	public override void Start() {
		base.Start();
		
        isWasUnityAd = false;
        if (!ClassFlags.IsKids) StartCoroutine(waitABit());
	}
    
    IEnumerator waitABit () {
        yield return new WaitForFixedUpdate();
        // Example: level 5 is odd, so more-games shows and ads hides; level 4 shows ads. Below
        // level 3 both stay hidden.
        if (ClassLevelController.NumLevel >= 3) {
            bool isMoregames = ClassLevelController.NumLevel % 2 == 0 ? false : true;
            butMoregames.gameObject.SetActive(isMoregames);
            butAds.gameObject.SetActive(!isMoregames);
        } else {
            butMoregames.gameObject.SetActive(false);
            butAds.gameObject.SetActive(false);
        }
    }
	
	static ClassLevelMenu Instance
	{
		get
		{
			if (m_Instance == null)
			{
				// Loads the menu prefab when no instance is registered and keeps its component as
				// the instance.
				m_Instance = ((GameObject) Instantiate(Resources.Load("levelMenu"))).GetComponent<ClassLevelMenu>();
				m_Instance.Awake();
			}
			return m_Instance;
		}
	}
	
	void Awake () {
		m_Instance = this;
	}
	
	public void onClickPause() {
		ShowSliderPause();
	}
	public static void ShowSliderPause () {
		GameObject slider = (GameObject) Instantiate(Resources.Load("sliderPause"));
	}
    public void showSliderCompleteLevel () {
       StartCoroutine(waitShowSliderCompleteLevel());
    }
    /// <summary>
    /// The completion slider is created one fixed step after the request.
    /// </summary>
    IEnumerator waitShowSliderCompleteLevel () {
        yield return new WaitForFixedUpdate();
        GameObject slider = (GameObject) Instantiate(Resources.Load("sliderCompleteLevel"));
    }
	
    
	public void onClickWardrobe () {
        
		ClassSliderPause.NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
        ClassLevelController.SHOP_WARDROBE();
	}
    public void onClickShowAds () {
        isWasUnityAd = true;
    }
    public void onClickSkip () {
        isWasUnityAd = true;
        ClassLinks.Analytic_CkickSkipLevel_LEVEL();
        ClassUnityAds.ShowVideoAd(true);
    }
	
	
	/// <summary>
	/// Skips null buttons and buttons already in the requested state, so repeated calls don't
	/// restart the fade. Each button needs a ClassBaseButton component.
	/// </summary>
	public static void HideShowButton (Button but, bool valueIsShow ) {
		if (but == null) {
			return;
		}
		if (but.enabled == valueIsShow) {
			return;
		}
		
		but.enabled = valueIsShow;
        
        
		if (valueIsShow) {
			but.GetComponent<ClassBaseButton>().startAlphaTo1(false);
		} else {
			but.GetComponent<ClassBaseButton>().startAlphaTo0(false);
		}
        
	}
	
	public void clickMoregames () {
		HideShowAllButtons(false);
		// The callback is added on each click and removed in promoClose or destroy.
		NotificationCenter.getI.addCallback(ClassSliderPromo.CLICK_CLOSE_CLIDER_PROMO, promoClose);
	}
	
	void promoClose (object e) {
		NotificationCenter.getI.removeCallback(ClassSliderPromo.CLICK_CLOSE_CLIDER_PROMO, promoClose);
		HideShowAllButtons(true);
	}
	
	public static void HideShowAllButtons(bool valueIsShow) {
		HideShowButton(Instance.butPause, valueIsShow);
		HideShowButton(Instance.butMoregames, valueIsShow);
		HideShowButton(Instance.butAds, valueIsShow);
        HideShowButton(Instance.butSkip, valueIsShow);
		
	}
	
	public static void ShowNumLevel(int numLevel) {
		Instance.textLevel.text = "L-"+numLevel;
        Instance.textLevelBlack.text = "L-"+numLevel;
        // Below level 3 this also hides skip, which waitABit never touches.
        if (numLevel < 3) {
            Instance.butAds.gameObject.SetActive(false);
            Instance.butMoregames.gameObject.SetActive(false);
            Instance.butSkip.gameObject.SetActive(false);
        }
	}
	
    
	public override void destroy() {
		m_Instance = null;
		NotificationCenter.getI.removeCallback(ClassSliderPromo.CLICK_CLOSE_CLIDER_PROMO, promoClose);
		base.destroy();
	}
	
    
}

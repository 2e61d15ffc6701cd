/*
 * Drives the outfit icons in the wardrobe shop; numIcon 1–6 picks the outfit name. The chosen
 * outfit is saved as a string under NAME_WARDROBE, with DEFAULT if nothing is saved, and only the
 * matching icon shows a check mark; the static list lets a new choice clear every mark. A tap
 * without scrolling selects an owned outfit; otherwise a yes/no dialog either sends the player to
 * the coin shop when coins are short or, on confirm, selects the outfit and deducts realCost. Free
 * outfits and kids mode count as owned.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;

public class ClassIconSliderWardrobe : ClassIconButSliderShop {
	
	public static string NAME_WARDROBE = "NAME_WARDROBE";
	public static string IS_USE = "IS_USE";
	/// <summary>
	/// Ownership key is outfit name plus "IS_BUY1", e.g. "SUMMERIS_BUY1".
	/// </summary>
	public static string IS_BUY = "IS_BUY1";
	string nameWardrobe;
	
	public static string DEFAULT = "DEFAULT";
	public static string SUMMER = "SUMMER";
	public static string AUTUMN = "AUTUMN";
	public static string WINTER = "WINTER";
	public static string WIKING = "WIKING";
	public static string PIRATE = "PIRATE";
	
	GameObject galka;
	GameObject imabeBuy;
	GameObject imagePrice;
	GameObject imagePic;
	
	bool isSales;
	bool isHideBuyWas;

	static ArrayList ArrIconSliderWardrobe = new ArrayList();
	
	void Start() {
		// Any numIcon outside 1–6 leaves nameWardrobe null.
		if(numIcon==1) {
			nameWardrobe = DEFAULT;
		}
		if(numIcon==2) {
			nameWardrobe = SUMMER;
		}
		if(numIcon==3) {
			nameWardrobe = AUTUMN;
		}
		if(numIcon==4) {
			nameWardrobe = WINTER;
		}
		if(numIcon==5) {
			nameWardrobe = WIKING;
		}
		if(numIcon==6) {
			nameWardrobe = PIRATE;
		}
		galka = transform.Find("picGalIconWardrobe").gameObject;
		imabeBuy = transform.Find("imageBuy").gameObject;
		imagePrice = transform.Find("imagePrice").gameObject;
		imagePic = transform.Find("Image").gameObject;
		
		string usedWadrobe = PlayerPrefs.GetString(NAME_WARDROBE,DEFAULT);
		galka.SetActive(usedWadrobe==nameWardrobe);
		ArrIconSliderWardrobe.Add(this);

		// Kids mode shows outfits as owned without saving that, because hideBuyButton skips the
		// write when IsKids is set.
		if(PlayerPrefs.GetInt(nameWardrobe+IS_BUY)==1 || realCost==0 || ClassFlags.IsKids) {
			 hideBuyButton();
		}
	}
	
	void hideBuyButton() {
		imabeBuy.SetActive(false);
		imagePrice.SetActive(false);
		isSales = true;
		// Only paid outfits lose the price badge, so their picture moves down 0.3 units, once per
		// icon.
		if(!isHideBuyWas && realCost>0) {
			isHideBuyWas = true;
			imagePic.transform.position = new Vector3(imagePic.transform.position.x,imagePic.transform.position.y-0.3F,imagePic.transform.position.z);
		}
		if(!ClassFlags.IsKids) {
			PlayerPrefs.SetInt(nameWardrobe+IS_BUY,1);
		}
	}
	public override void OnPointerUp (PointerEventData eventData) {
		// The slider gets the click even when it was a drag; IsWasMove decides whether a purchase
		// is attempted.
		base.OnPointerUp(eventData);
		ClassSliderWardrobe.SliderWardrobe.clickIconWardrobe(this);
		
		if(!ClassShopScroll.IsWasMove) {
			buyWardrobe();
		}
	}
	
	void buyWardrobe() {
		if(isSales) {
			print("ClassIconSliderWardrobe selectThis");
			selectThis();
		} else if(ClassCoins.Instance.getCoins()<realCost) {
			print("ClassIconSliderWardrobe бабла не хватает "+ClassCoins.Instance.getCoins());
			ClassSliderYesNoMain.Show("Not enough\n money.",true,true,true,0,30);
			// The dialog handlers are added each time the dialog opens; closeYesNo removes both OK
			// handlers and itself.
			NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_OK, okYesNoNoMoney);
			NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_CLOSE, closeYesNo);
		} else {
			ClassSliderYesNoMain.Show("Confirm you\npurchase.",true,true,true,0,30);
			NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_OK, okYesNo);
			NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_CLOSE, closeYesNo);
		}
	}
	
	/// <summary>
	/// Opens the coin shop from the "not enough money" dialog.
	/// </summary>
	void okYesNoNoMoney(object sender) {
		ClassShopScroll.ShopScroll.clickCoints(true);
	}
	
	void closeYesNo(object sender=null) {
		print("ClassIconSliderWardrobe closeYesNo");
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_CLOSE,closeYesNo);
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_OK,okYesNo);
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_OK,okYesNoNoMoney);
	}

	void okYesNo(object sender) {
		print("ClassIconSliderWardrobe Вычитаем бабло");
		selectThis();
		// Coins were checked against realCost when the dialog opened; selection happens before the
		// deduction.
		ClassCoins.Instance.dedCoins(realCost);
		ClassSound.Play("Sounds/purcheseFail",0.8F,false);
	}
	
	void selectThis() {
		CancelActiveGalka();
		PlayerPrefs.SetString(NAME_WARDROBE, nameWardrobe);
		galka.SetActive(true);
		hideBuyButton();
		
		// The achievement fires once, for the first non-default outfit, guarded by the global
		// IS_USE flag.
		if(nameWardrobe!=DEFAULT && PlayerPrefs.GetInt(IS_USE)==0) {
			print("ClassIconSliderWardrobe MakeAchiByName USE_WARDROBE!!!!!");
			ClassAchievements.MakeAchiByName(ClassAchievements.USE_WARDROBE);
			PlayerPrefs.SetInt(IS_USE, 1);
		}
	}
	
	void CancelActiveGalka() {
		// Clears marks on all registered icons, this one included; selectThis shows this icon's
		// mark again afterwards.
		foreach(ClassIconSliderWardrobe icon in ArrIconSliderWardrobe) {
			icon.galka.SetActive(false);
		}
	}

	void Update() {
	}
	
	void OnDestroy() {
		ArrIconSliderWardrobe.Remove(this);
	}
} 

/*
 * Drives a remove-ads shop icon. If either the icon's own PlayerPrefs flag or the batch no-ads
 * flag is set, it shows a check mark at Start; otherwise it dims itself and checks Purchaser one
 * fixed update later, then again every 3 s, until it can show the price. PurchaserBuySuxses passes
 * a bought product id to every icon, and the icon whose id matches marks itself bought and saves
 * that. Once isSales is true, lockIcon and openIcon do nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;

public class ClassIconSliderRemoveads : ClassIconButSliderShop {
	
	public static string NAME_REMOVEADS = "NAME_REMOVEADS";
	public static string IS_BUY = "IS_BUY";
	
	GameObject imageBuy;
	public Button butRestore;
	
	GameObject galka;

	public bool isSales;

	public Text textFieldValueCost;
	
	public bool isLocked;
	public string idProduct;
	
	public Button butFon;
	public GameObject imageNoAds;
	
	
	public static ArrayList ArrIcons = new ArrayList();
	
	void Start() {
		ArrIcons.Add(this);
		textFieldValueCost.text = string.Empty;
		// Requires children named "imageBuy" and "picGalIconWardrobe"; Find returns null without
		// them.
		imageBuy = transform.Find("imageBuy").gameObject;
		galka = transform.Find("picGalIconWardrobe").gameObject;
		galka.SetActive(false);
		if(GetIsRemoveAdsWasBuy()==1) {
			hideBuyButton(); 
		} else {
			lockIcon();
			StartCoroutine(waitTestConnected());
		}
		
		butRestore.gameObject.SetActive(false);
	}
	
	IEnumerator waitTestConnected() {
		// The first store check waits one fixed update.
		yield return new WaitForFixedUpdate();
		testConnected();
	}

	void testConnected() {
		print("ClassIconSliderRemoveads testConnected numIcon="+numIcon);
		if(!Purchaser.IsInitialized) {
			lockIcon();
			// Checks again every 3 seconds until the store is initialized.
			Invoke("testConnected", 3);
		} else {
			openIcon();
		}
	}

	/// <summary>
	/// Every registered icon receives the id; only icons with a matching idProduct react.
	/// </summary>
	public static void PurchaserBuySuxses(string _idProduct) {
		foreach(ClassIconSliderRemoveads icon in ArrIcons) {
			icon.purchaserBuySuxses(_idProduct);
		}
	}
	
	void purchaserBuySuxses(string _idProduct) {
		if(idProduct==_idProduct) {
			selectThis();
		}
	}

	void openIcon(object sender=null) {
		// A bought icon keeps its check mark and never shows a price again.
		if(isSales) {
			return;
		}
		
		string price = Purchaser.ObjectPurchaser.getCostProductById(idProduct);
		
		print("ClassIconSliderRemoveads openIcon="+idProduct+"   "+price);
		gameObject.SetActive(true);
		textFieldValueCost.text = price;
		imageBuy.SetActive(true);
		isLocked = false;
		butFon.interactable = true;
		// Full alpha on open; lockIcon sets it to 0.5 to dim the icon.
		Color col = imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color;
		col.a = 1;
		imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color = col;
	}
	
	void lockIcon(object sender=null) {
		if(isSales) {
			return;
		}
		print("ClassIconSliderRemoveads lockIcon");
		textFieldValueCost.text = string.Empty;
		imageBuy.SetActive(false);
		butFon.interactable = false;
		Color col = imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color;
		col.a = 0.5F;
		imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color = col;
		isLocked = true;
	}
	
	void hideBuyButton() {
		imageBuy.SetActive(false);
		galka.SetActive(true);
		isSales = true;
		textFieldValueCost.text = string.Empty;
		// Saved under "NAME_REMOVEADS" + "IS_BUY", which GetIsRemoveAdsWasBuy reads.
		PlayerPrefs.SetInt(NAME_REMOVEADS+IS_BUY,1);
	}

	/// <summary>
	/// Returns 1 if either the purchase flag or the batch no-ads flag is 1, otherwise 0.
	/// </summary>
	public static int GetIsRemoveAdsWasBuy() {
		int isSales = 0; 
		if(PlayerPrefs.GetInt(NAME_REMOVEADS+IS_BUY)==1) {
			isSales = 1;
		}
		if(PlayerPrefs.GetInt(ClassBatch.IS_NO_ADS_From_Batch)==1) {
			isSales = 1;
		} 
		return isSales;
	}

	public static void OpenAllIcons() {
		foreach(ClassIconSliderRemoveads icon in ArrIcons) {
			icon.openIcon();
		}
	}

	public override void OnPointerUp (PointerEventData eventData) {
		// Locked or bought icons ignore the release, and the base handler does not run.
		if(isLocked) {
			return;
		}
		
		if(isSales) {
			return;
		}
		base.OnPointerUp(eventData);
		ClassSliderRemoveAds.SliderRemoveAds.clickIconRemoveAds(this);
	}
	
	
	void selectThis() {
		hideBuyButton();
	}
	
	void OnDestroy() {
		ArrIcons.Remove(this);
	}
} 

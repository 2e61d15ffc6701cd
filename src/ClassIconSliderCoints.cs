/*
 * Drives a coin-pack shop icon tied to one store idProduct: it starts hidden and locked, and
 * TestConnectedAll or OpenAllIcons show it with the price string from Purchaser once the store is
 * initialized. Locking and opening also set the static IsLocked and ClassShopScroll.IsLockMove, so
 * these flags show whichever icon changed last. GetCountCoinsById maps a product id to that icon's
 * realCost.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;

public class ClassIconSliderCoints : ClassIconButSliderShop {
	
	/// <summary>
	/// Shared by all icons and set by the latest lockIcon or openIcon.
	/// </summary>
	public static bool IsLocked = false;
	public string idProduct;
	
	public Text textFieldValueCost; 

	public GameObject piclockIcon;

	public static ArrayList ArrIcons = new ArrayList();

	public static bool qawe = false;

	void Start() {
		ArrIcons.Add(this);
		lockIcon();
	}

	void testConnected () {
		if(!Purchaser.IsInitialized) {
			lockIcon();
		} else {
			openIcon();
		}
	}

	public static void OpenAllIcons() {
		foreach(ClassIconSliderCoints icon in ArrIcons) {
			icon.openIcon();
		}
	}
	
	public static void TestConnectedAll() {
		foreach(ClassIconSliderCoints icon in ArrIcons) {
			icon.testConnected();
		}
	}

	/// <summary>
	/// Returns the realCost of the first matching icon, or 0 for an unknown id.
	/// </summary>
	public static int GetCountCoinsById(string idBuyProduct) {
		foreach(ClassIconSliderCoints icon in ArrIcons) {
			if(idBuyProduct==icon.idProduct) {
				return icon.realCost;
			}
		}
		return 0;
	}


	void openIcon(object sender=null) {

		string price = Purchaser.ObjectPurchaser.getCostProductById(idProduct);

		print("ClassIconSliderCoints openIcon="+idProduct+"   "+price);
		gameObject.SetActive(true);
		if(piclockIcon!=null) {
			piclockIcon.SetActive(false);
		}
		
		textFieldValueCost.text = price;
		ClassShopScroll.IsLockMove = false;
		IsLocked = false;
	}
	
	void lockIcon(object sender=null) {
		if(piclockIcon!=null) {
			piclockIcon.SetActive(true);
		}

		// Deactivating the whole object hides the icon; IsLockMove also stops the shop from
		// scrolling.
		gameObject.SetActive(false);
		ClassShopScroll.IsLockMove = true;
		IsLocked = true;
	}

	public override void OnPointerUp (PointerEventData eventData) {
		base.OnPointerUp(eventData);
		// The click is passed to the coin slider after the base pointer handling.
		ClassSliderCoints.SliderCoints.clickIconCoints(this);
	}

	void OnDestroy() {
		ArrIcons.Remove(this);
	}
} 

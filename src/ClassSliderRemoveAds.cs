/*
 * Runs the remove-ads shop panel. Clicking an icon, or starting a restore, shows a "processing..."
 * dialog. After 50 frames it asks Purchaser to buy the chosen product or to restore purchases. The
 * purchaser* methods close that dialog, and PurchaserBuySuxsesStatic records a remove_ads purchase
 * in PlayerPrefs. The IStoreListener callbacks here only log, and ProcessPurchase reports every
 * purchase as Complete.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class ClassSliderRemoveAds : MonoBehaviour, IStoreListener
{
	
	public static ClassSliderRemoveAds SliderRemoveAds = null;
	void Start ()
	{
		SliderRemoveAds = this;
	}

	/// <summary>
	/// Product id from the last clicked icon, read when the delayed buy fires.
	/// </summary>
	private string idProduct;
	private bool isStartPutch;
	/// <summary>
	/// Counts Update calls, not seconds, so the delay depends on frame rate: at 60 fps, 50 frames
	/// is about 0.83 seconds.
	/// </summary>
	private int timeWaitPurch;


	private bool isStartRestore;
	private int timeWaitRestore;

	public Text textConnecting;



	public  void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("+ClassSliderCoints OnInitialized Available items:");
	}

	public  PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		Debug.Log ("+ClassSliderCoints Purchase OK: " + e.purchasedProduct.definition.id);
		Debug.Log ("+ClassSliderCoints Receipt: " + e.purchasedProduct.receipt);


		return PurchaseProcessingResult.Complete;
	}

	public  void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log ("+ClassSliderCoints Billing failed to initialize!");
	}

	public  void OnPurchaseFailed (Product item, PurchaseFailureReason r)
	{
		Debug.Log ("+ClassSliderCoints Purchase failed: " + item.definition.id);
		Debug.Log (r);
	}



	private  void OnTransactionsRestored (bool success)
	{
		Debug.Log ("+ClassSliderCoints Transactions restored.");
	}

	private  void OnDeferred (Product item)
	{
		Debug.Log ("+ClassSliderCoints Purchase deferred: " + item.definition.id);
	}



	public  void clickIconRemoveAds (ClassIconSliderRemoveads iconRemoveFds)
	{
		// A click that ends a scroll of the shop is ignored.
		if (!ClassShopScroll.IsWasMove) {
			print ("ClassSliderRemoveAds clickIconRemoveAds " + iconRemoveFds.numIcon);
			idProduct = iconRemoveFds.idProduct;
			ClassSound.Play ("Sounds/Menus/clickIcon", 0.8f);

			ClassSliderYesNoMain.Show ("processing...", false, false, true, 0, 30);
			isStartPutch = true;
			timeWaitPurch = 0;


		}
	}
	public  void startRestore ()
	{
		ClassSliderYesNoMain.Show ("processing...", false, false, true, 45, 30);
		timeWaitRestore = 0;
		isStartRestore = true;
	}


	void Update ()
	{
		if (isStartPutch) {
			timeWaitPurch++;
			// Resetting at exactly 50 makes the request fire once; a second click during the wait
			// restarts the count from 0 and replaces idProduct.
			if (timeWaitPurch == 50) {
				timeWaitPurch = 0;
				isStartPutch = false;
				print ("ClassSliderRemoveAds buyProductByID " + idProduct);
				Purchaser.ObjectPurchaser.buyProductByID (idProduct);
			}
		}

		if (isStartRestore) {
			timeWaitRestore++;
			if (timeWaitRestore == 50) {
				timeWaitRestore = 0;
				isStartRestore = false;
				print ("ClassSliderRemoveAds Restore... ");
				Purchaser.ObjectPurchaser.RestorePurchases ();
			}
		}
	}

	public  void purchaserHasConnected ()
	{
		print ("ClassSliderRemoveads purchaserHasConnected Подключение к магазину произошло!!");

		// Icons are opened only when the shop is currently in remove-ads mode.
		if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS) {
			ClassIconSliderRemoveads.OpenAllIcons ();
		}
		textConnecting.text = string.Empty;
	}

	public  void purchaserInitializeFailed ()
	{
		print ("ClassSliderRemoveads Ошибка подключения");
		ClassSliderYesNoMain.Close ();
	}

	public  void purchaserBuySuxses (string idProduct)
	{
		print ("ClassSliderRemoveads purchaserBuySuxses!!! idProduct=" + idProduct);
		ClassIconSliderRemoveads.PurchaserBuySuxses (idProduct);
		ClassSliderYesNoMain.Close ();



	}

	public  void purchaserBuyFailed ()
	{
		print ("ClassSliderRemoveads purchaserBuyFailed");
		ClassSliderYesNoMain.Close ();
	}

	//static коллбек при покупке
	public static  void PurchaserBuySuxsesStatic (string idProduct)
	{
		print ("1 ClassSliderRemoveads PurchaserBuySuxsesStatic idProduct=" + idProduct);
		if (idProduct == Purchaser.remove_ads) {
			print ("2 ClassSliderRemoveads PurchaserBuySuxsesStatic!!!");
			// Stored as 1 under the key NAME_REMOVEADS + IS_BUY; any product id other than
			// remove_ads changes nothing.
			PlayerPrefs.SetInt (ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);
		}
	}


	void OnDestroy ()
	{
		SliderRemoveAds = null;
	}
}

/*
 * Drives the coins shop panel: it shows the store connection state and turns icon taps into
 * delayed purchase requests. It reacts to the purchaser* calls by updating the text, granting
 * coins and closing the processing dialog. Its IStoreListener methods only log, and they mark
 * purchases complete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class ClassSliderCoints : MonoBehaviour, IStoreListener
{
	public static ClassSliderCoints SliderCoints;

	public Text textConnecting;

	public AudioClip soundPurhOk;
	public AudioClip soundMoneyOk;
	public AudioClip soundSliderFail;
	public AudioClip soundPurchFalse;

	[HideInInspector]
	public AudioSource audioSours;

	public static string PurchaserHappened = "PurchaserHappened";

	/// <summary>
	/// The connection text is refreshed in Awake, in Start and once more after a fixed update, so
	/// it follows Purchaser's flags at each of these points.
	/// </summary>
	void Start ()
	{
		SliderCoints = this;

		audioSours = gameObject.AddComponent<AudioSource> ();

		print ("ClassSliderCoints Start ");
		testConnected ();

		StartCoroutine (waitStart ());
	}

	void Awake() 
	{
		print ("ClassSliderCoints Awake");
		testConnected ();
	}

	private int n;
	IEnumerator waitStart()
	{
		yield return new WaitForFixedUpdate ();

		testConnected ();
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("ClassSliderCoints OnInitialized Available items:");
	}


	/// <summary>
	/// Accepts every purchase at once by returning Complete. Coins are granted in
	/// purchaserBuySuxses, not here.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		Debug.Log ("ClassSliderCoints Purchase OK: " + e.purchasedProduct.definition.id);
		Debug.Log ("ClassSliderCoints Receipt: " + e.purchasedProduct.receipt);
		return PurchaseProcessingResult.Complete;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log ("ClassSliderCoints Billing failed to initialize!");
	}

	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
		Debug.Log ("ClassSliderCoints Purchase failed: " + item.definition.id);
		Debug.Log(r);
	}

	void OnTransactionsRestored(bool success)
	{
		Debug.Log("ClassSliderCoints Transactions restored.");
	}

	void OnDeferred(Product item)
	{
		Debug.Log ("ClassSliderCoints Purchase deferred: " + item.definition.id);
	}


	/// <summary>
	/// The failure check runs first, so it takes priority if both flags are set. The text stays at
	/// "CONNECTING TO STORE..." until the store is initialised, and then it is hidden.
	/// </summary>
	public void testConnected()
	{
		textConnecting.text = "CONNECTING TO STORE...";
		textConnecting.gameObject.SetActive (true);

		print ("ClassSliderCoints testConnected");
		if(Purchaser.IsInitializedFailed == true)
		{
			textConnecting.text = "Connection Failed";
		}
		else if(Purchaser.IsInitialized == false)
		{
			textConnecting.text = "CONNECTING TO STORE...";
		}
		else
		{
			textConnecting.gameObject.SetActive (false);
		}

		ClassIconSliderCoints.TestConnectedAll();
	}

	private string idProduct;
	/// <summary>
	/// Ignored when the shop panel was dragged. Otherwise it stores the product id, shows the
	/// processing dialog and arms the frame counter.
	/// </summary>
	public void clickIconCoints(ClassIconSliderCoints iconConts)
	{
		if(ClassShopScroll.IsWasMove==false)
		{
			idProduct = iconConts.idProduct;

			ClassSound.Play ("Sounds/Menus/clickIcon", 0.8f);

			ClassSliderYesNoMain.Show("processing...", false, false, true, 0, 30);

			isStartPutch = true;
			timeWaitPurch = 0;
		}
	}

	private bool isStartPutch;
	private int timeWaitPurch;
	/// <summary>
	/// Counts frames, not seconds: the purchase starts on the 50th Update after the tap. The
	/// counter is disarmed before buyProductByID, so each tap buys only once.
	/// </summary>
	void Update()
	{
		if(isStartPutch == true)
		{
			timeWaitPurch += 1;
			if(timeWaitPurch == 50)
			{
				print ("ClassSliderCoints buyProductByID " + idProduct);

				timeWaitPurch = 0;
				isStartPutch = false;
				Purchaser.ObjectPurchaser.buyProductByID (idProduct);
			}
		}
	}

	public void purchaserHasConnected()
	{
		print ("ClassSliderCoints purchaserHasConnected Подключение к магазину произошло!!");
		if(ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
		{
			ClassShopScroll.ShopScroll.findNeedsIcon ();
		}
		textConnecting.text = string.Empty;
		ClassIconSliderCoints.OpenAllIcons();
	}

	public void purchaserInitializeFailed()
	{
		print ("ClassSliderCoints Ошибка подключения");
		textConnecting.text = "Connection Failed";
		ClassSliderYesNoMain.Close ();
	}

	/// <summary>
	/// Looks up the coin amount for the bought product id, adds it to the player's coins, then
	/// posts PurchaserHappened for listeners.
	/// </summary>
	public void purchaserBuySuxses(string idProduct)
	{
		int coints = ClassIconSliderCoints.GetCountCoinsById(idProduct);
		ClassCoins.Instance.addCoins (coints);

		NotificationCenter.getI.postNotification (PurchaserHappened, this);

		textConnecting.text = string.Empty;

		ClassSliderYesNoMain.Close ();
	}

	public void purchaserBuyFailed()
	{
		ClassSliderYesNoMain.Close ();
	}

	void OnDestroy()
	{
		SliderCoints = null;
	}

}

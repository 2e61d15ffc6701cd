using System;
using UnityEngine;
using UnityEngine.UI;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, UnityEngine.Purchasing.IStoreListener {

    // для доступа в другие формы
    public static bool   IsInitialized = false;       // инициализация выполнина ?
    public static bool   IsInitializedFailed = false; // инициялизация выполненна с ошибкой ?
    private static UnityEngine.Purchasing.IStoreController m_StoreController;          // The Unity Purchasing system.
    private static UnityEngine.Purchasing.IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    /// <summary>
    /// Set only once the store is ready, either in OnInitialized or in Start when a controller
    /// already exists; stays null before that.
    /// </summary>
    public static Purchaser ObjectPurchaser;

    /// <summary>
    /// General product IDs; ProcessPurchase reports these same strings back in definition.id.
    /// </summary>
    public static string _1000_coints = "com.renvivan.pw.1000_gold_coins";
    public static string _7500_coints  = "com.renvivan.pw.7500_gold_coins";
    public static string _20000_coints = "com.renvivan.pw.20000_gold_coins";
    public static string _45000_coints = "com.renvivan.pw.45000_gold_coins";
    public static string _100000_coints = "com.renvivan.pw.100000_gold_coins";

    public static string remove_ads = "com.renvivan.pw.remove_ads";
   

    public Text debugText;
     

    void Start()
    {
        print("Purchaser Start !!!");
        // The debug label is hidden unless ClassFlags.IsShowDebug is set, but messages are still
        // appended to it while hidden.
        debugText.gameObject.SetActive( ClassFlags.IsShowDebug );
        // If we haven't set up the Unity Purchasing reference
        if ( m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
        else {
            // The store controller is static, so it outlives the instance that created it; a later
            // Purchaser skips initialization, takes over ObjectPurchaser and just tells the open
            // panel the store is ready.
            ObjectPurchaser = this;
            IsInitialized = true;

            // Only the slider matching the shop's current mode is notified, and only if that
            // slider exists.
            if (ClassShopScroll.ShopScroll != null ) {
                if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS && ClassSliderCoints.SliderCoints != null )
                {
                    ClassSliderCoints.SliderCoints.purchaserHasConnected();
                }

                if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS && ClassSliderRemoveAds.SliderRemoveAds != null )
                {
                    ClassSliderRemoveAds.SliderRemoveAds.purchaserHasConnected();
                }

            }

        }
        
    }


    private void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (getIsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = UnityEngine.Purchasing.ConfigurationBuilder.Instance(UnityEngine.Purchasing.StandardPurchasingModule.Instance());

        builder.Configure<UnityEngine.Purchasing.IMicrosoftConfiguration>().useMockBillingSystem = true;  // Enable mock store for debugging purposes only
         
        // GooglePlay config
        builder.Configure<UnityEngine.Purchasing.IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        
        
        
        // Add a product to sell / restore by way of its identifier, associating the general identifier with one or more store-specific identifiers.

        builder.AddProduct( _1000_coints , UnityEngine.Purchasing.ProductType.Consumable, new UnityEngine.Purchasing.IDs(){  
            { "1000_gold_coins_google", UnityEngine.Purchasing.GooglePlay.Name },
            { "1000_gold_coins_mac",    UnityEngine.Purchasing.MacAppStore.Name },
            { _1000_coints ,             UnityEngine.Purchasing.AppleAppStore.Name}} );


        // Each pack maps the general ID to separate Google Play and Mac IDs, while the App Store
        // uses the general ID itself.
        builder.AddProduct( _7500_coints, UnityEngine.Purchasing.ProductType.Consumable, new UnityEngine.Purchasing.IDs(){  
            { "7500_gold_coins_google", UnityEngine.Purchasing.GooglePlay.Name },
            { "7500_gold_coins_mac",    UnityEngine.Purchasing.MacAppStore.Name },
            { _7500_coints ,             UnityEngine.Purchasing.AppleAppStore.Name}} );

        builder.AddProduct( _20000_coints, UnityEngine.Purchasing.ProductType.Consumable, new UnityEngine.Purchasing.IDs(){  
            { "20000_gold_coins_google", UnityEngine.Purchasing.GooglePlay.Name },
            { "20000_gold_coins_mac",    UnityEngine.Purchasing.MacAppStore.Name },
            { _20000_coints ,             UnityEngine.Purchasing.AppleAppStore.Name}} );



        builder.AddProduct( _45000_coints, UnityEngine.Purchasing.ProductType.Consumable, new UnityEngine.Purchasing.IDs(){  
            { "45000_gold_coins_google", UnityEngine.Purchasing.GooglePlay.Name },
            { "45000_gold_coins_mac",    UnityEngine.Purchasing.MacAppStore.Name },
            { _45000_coints ,             UnityEngine.Purchasing.AppleAppStore.Name}} );


        builder.AddProduct( _100000_coints, UnityEngine.Purchasing.ProductType.Consumable, new UnityEngine.Purchasing.IDs(){  
            { "100000_gold_coins_google", UnityEngine.Purchasing.GooglePlay.Name },
            { "100000_gold_coins_mac",    UnityEngine.Purchasing.MacAppStore.Name },
            { _100000_coints ,             UnityEngine.Purchasing.AppleAppStore.Name}} );



        // Registered as Consumable, the same as the coin packs.
        builder.AddProduct( remove_ads , UnityEngine.Purchasing.ProductType.Consumable, new UnityEngine.Purchasing.IDs(){  
            { "remove_ads_google", UnityEngine.Purchasing.GooglePlay.Name },
            { "remove_ads_mac",    UnityEngine.Purchasing.MacAppStore.Name },
            { remove_ads ,         UnityEngine.Purchasing.AppleAppStore.Name}} );

     
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityEngine.Purchasing.UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are assigned only in OnInitialized, so this stays false until the first
    /// successful initialization.
    /// </summary>
    public bool getIsInitialized() {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// Call only after initialization: m_StoreController is used here without the getIsInitialized
    /// check. Returns "no cost" for an unknown ID or a product that cannot be bought now.
    /// </summary>
    public string getCostProductById(string productId){
        UnityEngine.Purchasing.Product product  = m_StoreController.products.WithID(productId);
        Debug.Log("Purchaser getCostProductById productId="+productId+"   product='"+ product + "'");
        if (product != null && product.availableToPurchase )
        {
            string cost = product.metadata.localizedPriceString;  // "$4,99"            
            return cost;
        }
        return "no cost";
    }
    

    /// <summary>
    /// Every failure path here goes through sendBuyFailed so the open panel can react at once; a
    /// started purchase ends later in ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    public void buyProductByID(string productId){
        print("buyProductByID "+productId);
        if (getIsInitialized()){



            UnityEngine.Purchasing.Product product  = m_StoreController.products.WithID(productId);
            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase )
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                if (debugText != null) debugText.text += string.Format("\n--- Purchasing: product asychronously: '{0}'", product.definition.id); 

                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed. Asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else{
                // ... report the product look-up failure situation.
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");                
                if (debugText != null) debugText.text += "\n--- Purchasing: BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase";
                sendBuyFailed();
            }
        }
        // Otherwise ...
        else{
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initialization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
            if (debugText != null) debugText.text += "\n--- Purchasing: BuyProductID FAIL. Not initialized";
            sendBuyFailed();
        }
    }
    
    
    // Restore purchases previously made by this customer. Some platforms automatically restore purchases. Apple currently requires explicit purchase restoration for IAP.
    public  void RestorePurchases()
    {
         
        // If Purchasing has not yet been set up ...
        if ( ! getIsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            if (debugText != null) debugText.text += "\n--- Purchasing: RestorePurchases FAIL. Not initialized.";
            sendBuyFailed();
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)//IOS
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");
            if (debugText != null) debugText.text += "\n--- Purchasing: RestorePurchases started ...";

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<UnityEngine.Purchasing.IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                if (debugText != null) debugText.text += "\n--- Purchasing: RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.";
            });
            


        }
        // Otherwise ...
        else
        {
            // ... we are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            if (debugText != null) debugText.text += "\n--- Purchasing: RestorePurchases FAIL. Not supported on this platform.Current="+ Application.platform;
            sendBuyFailed();
        }
    }


    /// <summary>
    /// Notifies only the slider for the shop's current mode. Unlike the connect path, it expects
    /// that slider instance to exist whenever its mode is open.
    /// </summary>
    private void sendBuyFailed(){
        if ( ClassShopScroll.ShopScroll !=null ) {
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS )
            {
                ClassSliderCoints.SliderCoints.purchaserBuyFailed();
            }
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS )
            {
                ClassSliderRemoveAds.SliderRemoveAds.purchaserBuyFailed();
            }  
        }
    }
	
	
    //Unity IAP Override : IStoreListener
    // This will be called when Unity IAP has finished initialising.
    public void OnInitialized(UnityEngine.Purchasing.IStoreController controller, UnityEngine.Purchasing.IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS SliderCoints=" + ClassSliderCoints.SliderCoints);
        if (debugText != null) debugText.text += "\n--- Purchasing: OnInitialized: PASS";

        // Purchasing has succeeded initializing. Collect our Purchasing references.
        m_StoreController = controller;
        // Overall Purchasing system, configured with products for this application.
        m_StoreExtensionProvider = extensions;
        // Store specific subsystem, for accessing device-specific store features

        IsInitialized = true;
        ObjectPurchaser = this;



        if ( ClassShopScroll.ShopScroll != null ) {
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS && ClassSliderCoints.SliderCoints != null )
            {
                ClassSliderCoints.SliderCoints.purchaserHasConnected();
            }

            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS && ClassSliderRemoveAds.SliderRemoveAds != null )
            {
                ClassSliderRemoveAds.SliderRemoveAds.purchaserHasConnected();
            }

        }
    }


    // This will be called when Unity IAP encounters an unrecoverable initialization error.
    //
    // Note that this will not be called if Internet is unavailable; Unity IAP will attempt initialization until it becomes available.
    public void OnInitializeFailed(UnityEngine.Purchasing.InitializationFailureReason error )
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        if (debugText != null) debugText.text += "\n--- OnInitializeFailed InitializationFailureReason:" + error;
        // Both flags are static, so other screens can read the failure without holding this
        // instance.
        IsInitializedFailed = true;
        IsInitialized = false;

        if ( ClassShopScroll.ShopScroll !=null ) {
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS )
            {
                // Same expectation as sendBuyFailed: the slider for the open mode must exist.
                ClassSliderCoints.SliderCoints.purchaserInitializeFailed();
            }
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS )
            {
                ClassSliderRemoveAds.SliderRemoveAds.purchaserInitializeFailed();
            }  
        }
    }

    #region Default        
        // This will be called when a purchase completes.
        public UnityEngine.Purchasing.PurchaseProcessingResult ProcessPurchase(UnityEngine.Purchasing.PurchaseEventArgs args)
        {
            
            print("!!! ProcessPurchase: ok!!!. Product: ="+args.purchasedProduct.definition.id);  // "com.renvivan.pw.1000_gold_coins"
            if (debugText != null) debugText.text += string.Format("\n--- ProcessPurchase: OK! Product: '{0}'", args.purchasedProduct.definition.id); 

            if ( ClassShopScroll.ShopScroll != null ) {
                if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS )
                {
                    // Per-panel handling runs only while the shop is open in the matching mode.
                    ClassSliderCoints.SliderCoints.purchaserBuySuxses(args.purchasedProduct.definition.id); // "com.renvivan.pw.1000_gold_coins"
                }

                if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS )
                {
                    ClassSliderRemoveAds.SliderRemoveAds.purchaserBuySuxses( args.purchasedProduct.definition.id );
                }    
            }


            // Called for every product regardless of the open panel, so it also runs for restored
            // purchases or when no shop is open; with the remove-ads panel open, both this and the
            // panel call above run.
            ClassSliderRemoveAds.PurchaserBuySuxsesStatic( args.purchasedProduct.definition.id );

            // Return a flag indicating whether this product has completely been received, or if the application needs to be reminded of this purchase at next app launch.
            // Is useful when processing multiple products.
            return UnityEngine.Purchasing.PurchaseProcessingResult.Complete;
        }


        // This will be called is an attempted purchase fails.
        public void OnPurchaseFailed(UnityEngine.Purchasing.Product product, UnityEngine.Purchasing.PurchaseFailureReason failureReason)
        {
		    // Logs the store-specific ID, not the general one that ProcessPurchase reports.
		    Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
            if (debugText != null) debugText.text += string.Format("\n--- OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason);
            sendBuyFailed();
        }
	#endregion
 
}

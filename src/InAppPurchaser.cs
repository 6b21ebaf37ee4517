/*
 * Sells consumable store products through Unity IAP and reports completed purchases to the game
 * server. InitializeProducts shows LoadingView and keeps the item list. On the first call only, it
 * also registers each item's store_key as a consumable and starts Unity Purchasing. OnInitialized
 * stores the controller and the extension provider in static fields and hides LoadingView, and
 * BuyProductID can start a purchase only once both are set. ProcessPurchase validates the receipt,
 * matches the product to an item by store_key and posts it through RestClient. The static
 * InAppItemPurchased event reports true after the server call succeeds, and false for an invalid
 * receipt or a failed purchase.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;


public class InAppPurchaser : MonoBehaviour, IStoreListener {

    private static IStoreController m_StoreController; // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    /// <summary>
    /// Listeners get the success flag and the product id; they also get the receipt on success,
    /// while the failure paths pass an empty string.
    /// </summary>
    public delegate void ItemPurchased(bool IsSuccess, string PlanId, string receipt);
    public static event ItemPurchased InAppItemPurchased;

    private static string kProductNameAppleSubscription = "com.lornevex.Roulette";  // Apple App Store identifier for the subscription product.
    private static string kProductNameGooglePlaySubscription = "com.lornevex.RouletteNew";  // Google Play Store identifier for the subscription product.

    public GameObject LoadingView;

    /// <summary>
    /// Entries are read as Purchase.Data, and ProcessPurchase matches purchases against this list,
    /// so it must be the list passed to InitializeProducts on this instance.
    /// </summary>
    public ArrayList ArrInAppItems;

    /// <summary>
    /// Set in OnEnable to the last enabled instance, which DontDestroyOnLoad keeps across scene
    /// loads.
    /// </summary>
    public static InAppPurchaser mInAppPurchaser;
    
    void Start() {
        
    }
    private void OnEnable() {
        DontDestroyOnLoad(gameObject);
        mInAppPurchaser = this;
    }

    public void InitializeProducts(ArrayList ArrItems) {
        LoadingView.SetActive(true);
        ArrInAppItems = ArrItems;

        // The controller is static, so after initialization later calls only replace ArrInAppItems
        // and register no new products.
        if (m_StoreController == null) {           

            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            var products = builder.products;
            for (int i = 0; i < ArrInAppItems.Count; i++) {
                Purchase.Data temp_Data = ArrInAppItems[i] as Purchase.Data;
                string strItemKey = temp_Data.store_key;
                // Every item is registered as Consumable, so the store lets the same product be
                // bought again.
                ProductDefinition proDefinition = new ProductDefinition(strItemKey, ProductType.Consumable);
                // The Contains check skips a definition that the builder's product set already
                // holds.
                if (!products.Contains(proDefinition)) {
                    builder.AddProduct(strItemKey, ProductType.Consumable);
                }                
            }
            // Initialization is asynchronous, and the result arrives in OnInitialized or
            // OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }
    }

    /// <summary>
    /// Both references are set together in OnInitialized, so a null in either one means setup has
    /// not finished.
    /// </summary>
    private bool IsInitialized() {
        return (m_StoreController != null && m_StoreExtensionProvider != null);
    }


    public void BuyConsumable() {
    }

    public void BuyNonConsumable() {
    }

    public void BuySubscription() {
    }

    /// <summary>
    /// productId must be a store_key registered in InitializeProducts; otherwise WithID finds
    /// nothing and the call only logs a failure.
    /// </summary>
    public void BuyProductID(string productId) {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase) {               
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The outcome arrives later through ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases() {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized()){
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.OSXPlayer ||Application.platform == RuntimePlatform.IPhonePlayer){
            Debug.Log("RestorePurchases started ...");
            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
        // Hiding LoadingView here ends the wait that InitializeProducts started.
        LoadingView.SetActive(false);
    }


    public void OnInitializeFailed(InitializationFailureReason error) {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Only an IAPSecurityException from Validate marks the receipt invalid; no other exception
    /// type is caught here.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {

        bool validPurchase = true; // Presume valid for platforms with no R.V.
        // The validator checks receipts against the GooglePlayTangle and AppleTangle key data and
        // the app's bundle identifier.
        var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
        try {
            // On Google Play, result has a single product ID.
            // On Apple stores, receipts contain multiple products.
            IPurchaseReceipt[] result = validator.Validate(args.purchasedProduct.receipt);
            // For informational purposes, we list the receipt(s)
            Debug.Log("Receipt is valid. Contents:");
            // The product id, purchase date and transaction id of each receipt are only logged.
            foreach (IPurchaseReceipt productReceipt in result) {
                Debug.Log(productReceipt.productID);
                Debug.Log(productReceipt.purchaseDate);
                Debug.Log(productReceipt.transactionID);
            }
        }
        catch (IAPSecurityException) {
            Debug.Log("Invalid receipt, not unlocking content");
            validPurchase = false;
        }
        if (validPurchase) {
            // A consumable product has been purchased by this user.
            for (int i = 0; i < ArrInAppItems.Count; i++) {
                // Every item whose store_key equals the product id, compared ordinally, is
                // reported, so duplicate keys send more than one server update.
                Purchase.Data temp_Data = ArrInAppItems[i] as Purchase.Data;
                string strItemKey = temp_Data.store_key;
                if (string.Equals(args.purchasedProduct.definition.id, strItemKey, StringComparison.Ordinal)) {
                    Debug.Log(string.Format("ProcessPurchase: 50 coin: '{0}'", args.purchasedProduct.definition.id));
                    if(temp_Data != null){
                        // The item's plan data goes to the server together with the raw receipt.
                        UpdatePurchasedItem(temp_Data, args.purchasedProduct.receipt);
                    }
                }
            }
        }
        else {
            // An invalid receipt is reported to listeners as a failure with no receipt.
            if (InAppItemPurchased != null) {
                InAppItemPurchased(false, args.purchasedProduct.definition.id, string.Empty);
            }
        }
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Listeners are told about the failure before it is logged, and the failure reason is only
    /// logged.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {

        if (InAppItemPurchased != null) {
            InAppItemPurchased(false, product.definition.id, string.Empty);
        }
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    /// <summary>
    /// Builds the server update from the item's plan_for, store_key, coins and plan_price, plus the
    /// saved user id, which falls back to an empty string when no id is stored.
    /// </summary>
    private void UpdatePurchasedItem(Purchase.Data Item, string receipt) {
        string strPlanId = Item.store_key;
        string strUsrId = PlayerPrefs.GetString(GameModel.KEY_userid, string.Empty);
        string strCoin = Item.coins;
        string strAmount = Item.plan_price;
        string strPlanFor = Item.plan_for;
        Debug.Log("api plan_for - " + strPlanFor);
        Debug.Log("api plan_id - " + strPlanId);
        Debug.Log("api user_id - " + strUsrId);
        Debug.Log("api coin - " + strCoin);
        Debug.Log("api amount - " + strAmount);
        // The success callback raises InAppItemPurchased with true; the failure callback does
        // nothing, so a failed server update raises no event.
        RestClient.mRestClient.UpdatePurchasedProduct(strPlanFor, strPlanId, strUsrId, strCoin, strAmount, receipt,
            (string response) => {
                if (InAppItemPurchased != null) {
                    InAppItemPurchased(true, Item.store_key, receipt);
                }
                
            },
            (string message) => {
            });
    }
}

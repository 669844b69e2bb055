/*
 * Runs the game's in-app purchasing on Unity IAP: it registers the store product IDs, starts the
 * store, turns each delivered purchase into in-game rewards, and tracks subscription state and the
 * player's recorded spend. One component instance is kept across scenes and acts as the
 * IStoreListener; Start or an app pause calls InitializePurchasing, and the store answers through
 * OnInitialized, which fills the shared price strings in GameSetting, or OnInitializeFailed. A
 * purchase starts at BuyProductID, which sets the static isIAPClicked flag, and arrives at
 * ProcessPurchase, which checks the receipt and then either records a promo reward or calls
 * addCoinGem to grant goods, add to spend through SetMoney and log analytics. CheckSubcription
 * reads VIP state later; it needs OnInitialized to have run and compares purchase dates saved
 * earlier, such as by SaveDayBuyVip3. The store controller and extension provider are static, so
 * they outlive any single instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

using UnityEngine.Purchasing.Security;

using System.Globalization;
using Facebook.Unity;

using System;



/// <summary>
/// Implements IStoreListener so Unity IAP calls back into OnInitialized, OnInitializeFailed,
/// ProcessPurchase and OnPurchaseFailed; the instance passed to UnityPurchasing.Initialize is the
/// one that receives every later callback.
/// </summary>
public class IAPControler : MonoBehaviour, IStoreListener
{
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";

    private static string kProductNameAppleSubscription = "com.fenroza.cookit";
    private static string kProductNameGooglePlaySubscription = "com.fenroza.cookit";

    /// <summary>
    /// Store product IDs. Each one is registered in InitializePurchasing and matched again by exact
    /// ordinal comparison in ProcessPurchase and by switch in addCoinGem, so a string changed here
    /// changes which grant a delivery gets.
    /// </summary>
    public const string productGemPack1 = "com.fenroza.cookit.gempack1";
    public const string productGemPack2 = "com.fenroza.cookit.gempack2x1";
    public const string productGemPack3 = "com.fenroza.cookit.gempack3x1";
    public const string productGemPack4 = "com.fenroza.cookit.gempack4";
    public const string productGemPack5 = "com.fenroza.cookit.gempack5x1";
    public const string productGemPack6 = "com.fenroza.cookit.gempack6x1";
    public const string productStarterPack = "com.fenroza.cookit.starterpack";
    public const string productStarterPackSale = "com.fenroza.cookit.starterpacksale";
    /// <summary>
    /// Larger variants of the six base packs; most of them grant the base pack's whisks times 3 or
    /// 5 in addCoinGem, while the spend they record is 1.5 or 5 times the base pack's spend.
    /// </summary>
    public const string productGemPack1x3 = "com.fenroza.cookit.gempack1x3";
    public const string productGemPack1x5 = "com.fenroza.cookit.gempack1x5";
    public const string productGemPack2x3 = "com.fenroza.cookit.gempack2x3";
    public const string productGemPack2x5 = "com.fenroza.cookit.gempack2x5";
    public const string productGemPack3x3 = "com.fenroza.cookit.gempack3x3";
    public const string productGemPack3x5 = "com.fenroza.cookit.gempack3x5";
    public const string productGemPack4x3 = "com.fenroza.cookit.gempack4x3";
    public const string productGemPack4x5 = "com.fenroza.cookit.gempack4x5";
    public const string productGemPack5x3 = "com.fenroza.cookit.gempack5x3";
    public const string productGemPack5x5 = "com.fenroza.cookit.gempack5x5";
    public const string productGemPack6x3 = "com.fenroza.cookit.gempack6x3";
    public const string productGemPack6x5 = "com.fenroza.cookit.gempack6x5";
    public const string productPantry = "com.fenroza.cookit.coinspack1";
    public const string productBundle1 = "com.fenroza.cookit.bundles1";
    public const string productBundle2 = "com.fenroza.cookit.bundles2";
    public const string productBundle3 = "com.fenroza.cookit.bundles3";
    public const string productBundle4 = "com.fenroza.cookit.bundles4";
    /// <summary>
    /// Subscription IDs; the same literal strings also serve as PlayerPrefs keys holding the last
    /// rewarded day count that CheckSubcription subtracts from the elapsed days.
    /// </summary>
    public const string productVip1 = "com.fenroza.cookit.vip1new";
    public const string productVip2 = "com.fenroza.cookit.vip2";
    public const string productVip3 = "com.fenroza.cookit.vip3new";

    private static string itemName = string.Empty;
    public static IAP_State IAP_eventState = IAP_State.None;

    /// <summary>
    /// Backing field for the instance property; OnEnable fills it with the first component to be
    /// enabled, and the property fills it when it has to find or create one.
    /// </summary>
    public static IAPControler _instance;
    /// <summary>
    /// Both statics are assigned together only in OnInitialized, and IsInitialized needs both
    /// non-null; being static, they keep the running store even when a duplicate component is
    /// destroyed.
    /// </summary>
    public static IStoreController m_StoreController;          // The Unity Purchasing system.
    public static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public Text[] arrayCurrencyText;
    public Text[] arrayPriceText;
    [SerializeField] Text[] numReward;
    string _Currency;
    public Text lifeCurrency;
    public Text lifePrice;
    public Text priceStarterPack;
    /// <summary>
    /// True between BuyProductID starting a purchase and ProcessPurchase handling it;
    /// ProcessPurchase sends a delivery that arrives while this is false down the promo branch.
    /// OnInitialized, the normal grant branch and the invalid receipt path reset it.
    /// </summary>
    public static bool isIAPClicked = false;

    public GameObject buttonBuyLife;
    public GameObject loadingObject;

    #region IAP CODE

    bool m_IsLoggedIn = false;

    /// <summary>
    /// Set in Awake from the platform and the selected store; ProcessPurchase and IsReceiptValid
    /// use it to decide whether receipts are validated locally on Android.
    /// </summary>
    bool m_IsGooglePlayStoreSelected;
    bool m_IsUnityChannelSelected;
    //This will be true when 'Fetch Receipt Payload On Purchase' is checked.
    //Uncheck to skip fetching and improve performance.
    //The fetched receipts are captured on OnPurchaseSucceeded as purchasedProduct.receiptPayload.
    bool m_FetchReceiptPayloadOnPurchase = false;

    /// <summary>
    /// Gets a value indicating whether the purchase is in progress.
    /// </summary>
    bool m_PurchaseInProgress;

    Selectable m_InteractableSelectable;
    string m_LastTransationID;
    string m_LastReceipt;

    #region Security

    CrossPlatformValidator validator;


    #endregion

    #region EXTENSIONS
    private IGooglePlayStoreExtensions m_GooglePlayStoreExtensions;
    private IAppleExtensions m_AppleExtensions;
    private IMoolahExtension m_MoolahExtensions;
    private ISamsungAppsExtensions m_SamsungExtensions;
    private IMicrosoftExtensions m_MicrosoftExtensions;
    private IUnityChannelExtensions m_UnityChannelExtensions;
    private ITransactionHistoryExtensions m_TransactionHistoryExtensions;
    #endregion

    #endregion


    /// <summary>
    /// Becomes true at the end of OnInitialized, after the price list is built, and is not reset
    /// anywhere in this class.
    /// </summary>
    public static bool isInitDone = false;


    int m_SelectedItemIndex = -1; // -1 == no product

    /// <summary>
    /// Product ID waiting to be granted by RewardPromoCodeVCs; an empty string means nothing is
    /// pending, and that method clears it after use.
    /// </summary>
    public string rewardType = string.Empty;
    private static Action<bool> OnRestoreTransactionsCompleted;

    /// <summary>
    /// Lazily resolves the single instance: the stored one, else any IAPControler already in the
    /// scene, else a new persistent GameObject with the component added. Adding the component runs
    /// its Awake and OnEnable at once, and OnEnable already stores it in _instance before the
    /// property assigns it again.
    /// </summary>
    public static IAPControler instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<IAPControler>();
                if (_instance == null)
                {
                    var obj = new GameObject();
                    obj.name = "IAPControler";
                    _instance = obj.AddComponent<IAPControler>();
                    DontDestroyOnLoad(obj);

                }
            }
            return _instance;
        }
    }
    /// <summary>
    /// Keeps the first instance that is enabled and marks its GameObject to survive scene loads;
    /// any later copy destroys its own GameObject. When the kept instance is disabled and enabled
    /// again, neither branch runs, because _instance already equals this.
    /// </summary>
    private void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// The store controller is static, so a component created in a later scene skips initialization
    /// when the store is already running.
    /// </summary>
    void Start()
	{
 
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	/// <summary>
	/// Registers every product ID with its type and asks Unity IAP to initialize; the result
	/// arrives asynchronously in OnInitialized or OnInitializeFailed. It returns at once when
	/// already initialized, but while a request is still pending IsInitialized is false, so a
	/// second call builds and sends another request.
	/// </summary>
	public void InitializePurchasing()
	{
        if (IsInitialized())            
        {
            return;
        }

        // Every ID added here is consumable except the three VIP IDs, which are subscriptions.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(productGemPack1, ProductType.Consumable);
		builder.AddProduct(productGemPack2, ProductType.Consumable);
		builder.AddProduct(productGemPack3, ProductType.Consumable);
		builder.AddProduct(productGemPack4, ProductType.Consumable);
		builder.AddProduct(productGemPack5, ProductType.Consumable);
		builder.AddProduct(productGemPack6, ProductType.Consumable);
		builder.AddProduct(productStarterPack, ProductType.Consumable);
		builder.AddProduct(productStarterPackSale, ProductType.Consumable);
		//gem
		builder.AddProduct(productGemPack1x3, ProductType.Consumable);
		builder.AddProduct(productGemPack1x5, ProductType.Consumable);
		builder.AddProduct(productGemPack2x3, ProductType.Consumable);
		builder.AddProduct(productGemPack2x5, ProductType.Consumable);
		builder.AddProduct(productGemPack3x3, ProductType.Consumable);
		builder.AddProduct(productGemPack3x5, ProductType.Consumable);
		builder.AddProduct(productGemPack4x3, ProductType.Consumable);
		builder.AddProduct(productGemPack4x5, ProductType.Consumable);
		builder.AddProduct(productGemPack5x3, ProductType.Consumable);
		builder.AddProduct(productGemPack5x5, ProductType.Consumable);
		builder.AddProduct(productGemPack6x3, ProductType.Consumable);

		builder.AddProduct(productPantry, ProductType.Consumable);
		builder.AddProduct(productBundle1, ProductType.Consumable);
		builder.AddProduct(productBundle2, ProductType.Consumable);
		builder.AddProduct(productBundle3, ProductType.Consumable);
		builder.AddProduct(productBundle4, ProductType.Consumable);
		// These literals equal productVip1, productVip2 and productVip3; ProcessPurchase and
		// addCoinGem match deliveries through the constants, so both spellings have to stay
		// identical.
		builder.AddProduct("com.fenroza.cookit.vip1new", ProductType.Subscription);
		builder.AddProduct("com.fenroza.cookit.vip2", ProductType.Subscription);
		builder.AddProduct("com.fenroza.cookit.vip3new", ProductType.Subscription);
		builder.AddProduct(productGemPack6x5, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);


    }

	/// <summary>
	/// True only after a successful OnInitialized, because that is the only place both statics are
	/// assigned.
	/// </summary>
	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

    /// <summary>
    /// Starts a store purchase for the given ID; the outcome comes back later through
    /// ProcessPurchase or OnPurchaseFailed. On an early failure it hides the loading indicator and
    /// shows the error popup on whichever purchase screen is active, checking IAPInfo first and
    /// then IAPVip; when neither is active the failure is only logged.
    /// </summary>
    public void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // WithID returns null for an ID not registered in InitializePurchasing, and
            // availableToPurchase is false when the store did not supply that product.
            if (product != null && product.availableToPurchase)
            {
                // Set before InitiatePurchase so that ProcessPurchase treats the coming delivery
                // as a tapped purchase rather than sending it down the promo branch.
                isIAPClicked = true;
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                // Same popup handling as the not-initialized case below, so either failure looks
                // the same to the player.
                if (IAPInfo.intance && IAPInfo.intance.gameObject.activeSelf)
                {
               
                    IAPInfo.intance.loadingObject.SetActive(false);
                    IAPInfo.intance.popupErorrIAP.SetActive(true);
                }
                else if (IAPVip.intance && IAPVip.intance.gameObject.activeSelf)
                {
                    IAPVip.intance.loadingObject.SetActive(false);
                    IAPVip.intance.popupErorrIAP.SetActive(true);
                }
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            if (IAPInfo.intance && IAPInfo.intance.gameObject.activeSelf)
            {
               
                IAPInfo.intance.loadingObject.SetActive(false);
                IAPInfo.intance.popupErorrIAP.SetActive(true);
            }
            else if (IAPVip.intance && IAPVip.intance.gameObject.activeSelf)
            {
                IAPVip.intance.loadingObject.SetActive(false);
                IAPVip.intance.popupErorrIAP.SetActive(true);
            }
        }
    }
    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google.
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {

            // Begin the process of receiving a new receipt from Apple's AppStore.
            IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // The callback runs when Apple finishes the restore request; whatever the result, it
            // stores Restored as 1 and hides the restore button on the settings screen.
            apple.RestoreTransactions((result) => {

                Debug.Log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
                DataSyncUtils.SetInt("Restored", 1);
                SettingControler.intance.btnRestore.SetActive(false);
            });
        }
        else
        {
            // No restore request is made on other platforms; only the internet check runs, showing
            // the no-internet popup when offline.
            Product product = m_StoreController.products.WithID(productStarterPack);
			if (!SkeletonIRVExample.HasInternet())
			{
				GameSetting.showNoInternetPopup();
			}
        }
    }


    #region IStoreListener
 



    /// <summary>
    /// Unity IAP calls this once products are fetched. It stores the controller and extension
    /// provider, caches each store extension, registers the Apple deferred-purchase listener, then
    /// builds GameSetting.localPriceArray with one display price per available product in
    /// products.all order, and finally sets isInitDone and refreshes the IAP info and starter pack
    /// screens when they exist.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {

		// Drops any tap flag left from before the store was ready, so the next delivery's branch
		// depends only on taps made from now on.
		isIAPClicked = false;
		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
		m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
		m_SamsungExtensions = extensions.GetExtension<ISamsungAppsExtensions>();
		m_MoolahExtensions = extensions.GetExtension<IMoolahExtension>();
		m_MicrosoftExtensions = extensions.GetExtension<IMicrosoftExtensions>();
		m_UnityChannelExtensions = extensions.GetExtension<IUnityChannelExtensions>();
		m_TransactionHistoryExtensions = extensions.GetExtension<ITransactionHistoryExtensions>();
		m_GooglePlayStoreExtensions = extensions.GetExtension<IGooglePlayStoreExtensions>();
		// OnDeferred only logs; an Ask to Buy purchase reaches ProcessPurchase or OnPurchaseFailed
		// later, once it is approved or declined.
		m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
		var introductory_info_dict = m_AppleExtensions.GetIntroductoryPriceDictionary();

		// A new list is built on each initialization; unavailable products are skipped, so every
		// later entry's position moves up by one when the store lacks a product.
		GameSetting.localPriceArray = new List<string>();
        foreach (var item in controller.products.all)
        {
            if (item.availableToPurchase)
            {
                m_AppleExtensions.SetStorePromotionVisibility(item, AppleStorePromotionVisibility.Show);


                // Overwritten for each product, so after the loop it holds the symbol of the last
                // available product.
                GameSetting.IAP_Currency = GetCurrencySymbol(item.metadata.isoCurrencyCode);
                // localizedPrice is a decimal, and comparing it with its int cast tells whether it
                // has a fractional part. Example: 0.99 casts to 0 and differs, so it takes the
                // two-decimal branch; 25 casts to 25, so it takes the whole-number branch.
                if (item.metadata.localizedPrice != (int)item.metadata.localizedPrice)
                {
                    // Count is checked before Add, so Count 6 means this product becomes the
                    // seventh entry; its raw price, formatted with the current culture, goes to
                    // priceStaterPack, and the eighth entry's price goes to priceOfferStaterPack.
                    if (GameSetting.localPriceArray.Count == 6)
                    {
                        GameSetting.priceStaterPack = item.metadata.localizedPrice.ToString();
                    }
                    if (GameSetting.localPriceArray.Count == 7)
                    {
                        GameSetting.priceOfferStaterPack = item.metadata.localizedPrice.ToString();
                    }
					// The invariant culture fixes comma grouping and a dot decimal separator
					// whatever the device locale; for example, symbol "$" and price 1234.5 give
					// "$1,234.50".
					GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}", item.metadata.localizedPrice));

				}
				else
				{
                    if (GameSetting.localPriceArray.Count == 6)
                    {
                        GameSetting.priceStaterPack = item.metadata.localizedPrice.ToString();
                    }
                    if (GameSetting.localPriceArray.Count == 7)
                    {
                        GameSetting.priceOfferStaterPack = item.metadata.localizedPrice.ToString();
                    }
                    // Whole prices get grouping but no decimals; for example, symbol "¥" and price
                    // 12000 give "¥12,000".
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,0}", item.metadata.localizedPrice));

				}
			}
        }

		// Set only after the price list and starter pack prices are filled, so code reading
		// isInitDone afterwards sees complete prices.
		isInitDone = true;
		if (IAPInfo.intance)
		{
			IAPInfo.intance.SetData();
		}
		if (StarterPackControler.intance)
		{
			StarterPackControler.intance.updateState();
		}
	}

    /// <summary>
    /// Decides whether a receipt carries what SubscriptionManager needs. The receipt is a JSON
    /// object with Store and Payload fields. Apple, Amazon and Mac store receipts pass as soon as
    /// Payload is non-null. Google Play receipts must hold a json field whose developerPayload
    /// holds both is_free_trial and has_introductory_price_trial. Every other store name returns
    /// false.
    /// </summary>
    private bool checkIfProductIsAvailableForSubscriptionManager(string receipt)
    {
        var receipt_wrapper = (Dictionary<string, object>)MiniJson.JsonDecode(receipt);
        // Both keys must be present before any value is read; a receipt missing either one is
        // rejected with a log.
        if (!receipt_wrapper.ContainsKey("Store") || !receipt_wrapper.ContainsKey("Payload"))
        {
            Debug.Log("The product receipt does not contain enough information");
            return false;
        }
        var store = (string)receipt_wrapper["Store"];
        var payload = (string)receipt_wrapper["Payload"];
        // A missing key has already returned false above; this handles a Payload key that is
        // present but null.
        if (payload != null)
        {
            switch (store)
            {
                case GooglePlay.Name:
                    {
                        var payload_wrapper = (Dictionary<string, object>)MiniJson.JsonDecode(payload);
                        if (!payload_wrapper.ContainsKey("json"))
                        {
                            Debug.Log("The product receipt does not contain enough information, the 'json' field is missing");
                            return false;
                        }
                        // The json field is itself a JSON string, and developerPayload inside it
                        // is JSON again, so three separate decodes are needed to reach the trial
                        // flags.
                        var original_json_payload_wrapper = (Dictionary<string, object>)MiniJson.JsonDecode((string)payload_wrapper["json"]);
                        if (original_json_payload_wrapper == null || !original_json_payload_wrapper.ContainsKey("developerPayload"))
                        {
                            Debug.Log("The product receipt does not contain enough information, the 'developerPayload' field is missing");
                            return false;
                        }
                        var developerPayloadJSON = (string)original_json_payload_wrapper["developerPayload"];

                        var developerPayload_wrapper = (Dictionary<string, object>)MiniJson.JsonDecode(developerPayloadJSON);
                        if (developerPayload_wrapper == null || !developerPayload_wrapper.ContainsKey("is_free_trial") || !developerPayload_wrapper.ContainsKey("has_introductory_price_trial"))
                        {
                            Debug.Log("The product receipt does not contain enough information, the product is not purchased using 1.19 or later");
                            return false;
                        }
                        return true;
                    }
                // Receipts from these stores need no extra payload fields, so a non-null payload
                // is enough.
                case AppleAppStore.Name:
                case AmazonApps.Name:
                case MacAppStore.Name:
                    return true;
                default:
                    return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Rebuilds the cached extensions and the price list from the stored static controller without
    /// starting the store again, using the same formatting and the same seventh and eighth entry
    /// rules as OnInitialized. It reads both statics straight away, so OnInitialized must have run
    /// first; unlike OnInitialized, it does not set isInitDone or refresh any screen.
    /// </summary>
    public void OnInitializedAgain()
	{
        IStoreController controller = m_StoreController;
        IExtensionProvider extensions = m_StoreExtensionProvider;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        m_SamsungExtensions = extensions.GetExtension<ISamsungAppsExtensions>();
        m_MoolahExtensions = extensions.GetExtension<IMoolahExtension>();
        m_MicrosoftExtensions = extensions.GetExtension<IMicrosoftExtensions>();
        m_UnityChannelExtensions = extensions.GetExtension<IUnityChannelExtensions>();
        m_TransactionHistoryExtensions = extensions.GetExtension<ITransactionHistoryExtensions>();
        m_GooglePlayStoreExtensions = extensions.GetExtension<IGooglePlayStoreExtensions>();
        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        var introductory_info_dict = m_AppleExtensions.GetIntroductoryPriceDictionary();

        // The old list is emptied and then replaced, so any code still holding a reference to the
        // old list sees it empty.
        GameSetting.localPriceArray.Clear();
        GameSetting.localPriceArray = new List<string>();
        foreach (var item in controller.products.all)
        {
            if (item.availableToPurchase)
            {
                m_AppleExtensions.SetStorePromotionVisibility(item, AppleStorePromotionVisibility.Show);


                GameSetting.IAP_Currency = GetCurrencySymbol(item.metadata.isoCurrencyCode);
                if (item.metadata.localizedPrice != (int)item.metadata.localizedPrice)
                {
                    if (GameSetting.localPriceArray.Count == 6)
                    {
                        GameSetting.priceStaterPack = item.metadata.localizedPrice.ToString();
                    }
                    if (GameSetting.localPriceArray.Count == 7)
                    {
                        GameSetting.priceOfferStaterPack = item.metadata.localizedPrice.ToString();
                    }
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}", item.metadata.localizedPrice));

                }
                else
                {
                    if (GameSetting.localPriceArray.Count == 6)
                    {
                        GameSetting.priceStaterPack = item.metadata.localizedPrice.ToString();
                    }
                    if (GameSetting.localPriceArray.Count == 7)
                    {
                        GameSetting.priceOfferStaterPack = item.metadata.localizedPrice.ToString();
                    }
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,0}", item.metadata.localizedPrice));

                }
            }
        }
    }

    /// <summary>
    /// Refreshes the static VIP state in IAPVip for each of the three subscriptions that has a
    /// receipt. For each one, the product must be a subscription and pass the receipt check, and
    /// its purchase date string must equal the one saved under DayBuyVip1, 2 or 3; otherwise it is
    /// flagged as bought on another device. After that it sets the free trial and active flags and
    /// works out pending daily rewards. The store must be initialized before calling.
    /// </summary>
    public void CheckSubcription()
    {
        // Apple introductory price data keyed by store-specific ID; a product with no entry passes
        // null to SubscriptionManager.
        var introductory_info_dict = m_AppleExtensions.GetIntroductoryPriceDictionary();

        var product1 = m_StoreController.products.WithID("com.fenroza.cookit.vip1new");
        var product2 = m_StoreController.products.WithID("com.fenroza.cookit.vip2");
        var product3 = m_StoreController.products.WithID("com.fenroza.cookit.vip3new");

        // A product with no receipt leaves every VIP 1 flag in IAPVip as it was.
        if (product1.receipt != null)
        {
            if (product1.definition.type == ProductType.Subscription)
            {
                if (checkIfProductIsAvailableForSubscriptionManager(product1.receipt))
                {
                    var intro_json = (introductory_info_dict == null || !introductory_info_dict.ContainsKey(product1.definition.storeSpecificId)) ? null : introductory_info_dict[product1.definition.storeSpecificId];
                    var subscription_manager = new SubscriptionManager(product1, intro_json);
                    var info = subscription_manager.getSubscriptionInfo();

                    // Dates are compared as strings, so the saved value must come from the same
                    // DateTime.ToString format in the same culture; for VIP 3, SaveDayBuyVip3
                    // writes it exactly that way.
                    if (info.getPurchaseDate().ToString() == PlayerPrefs.GetString("DayBuyVip1"))
                    {
                        // Result values are compared by their ToString names, so only Result.True
                        // matches "True"; a Result.Unsupported answer counts as not a free trial.
                        if (info.isFreeTrial().ToString() == "True")
                        {
                            IAPVip.isFreeTrialVip1 = true;
                        }
                        else
                        {
                            IAPVip.isFreeTrialVip1 = false;
                        }
                        // Active when subscribed, or when neither expired nor cancelled; an
                        // Unsupported answer for expiry or cancellation fails the second test,
                        // because its name is not "False".
                        if (info.isSubscribed().ToString() == "True" || (info.isExpired().ToString() == "False" && info.isCancelled().ToString() == "False"))
                        {
                            IAPVip.hasVip1 = true;
                        }
                        else
                        {
               
                            IAPVip.hasVip1 = false;
                        }

                        // Rewards are only worked out for an active subscription or a free trial;
                        // otherwise the reward flag is cleared.
                        if (IAPVip.isFreeTrialVip1 || IAPVip.hasVip1)
                        {

                            // Elapsed time since purchase, measured against IAPVip.dateTimeNowUtc
                            // rather than the device clock; totalSecond1 keeps the whole seconds
                            // and intDay the whole days, so 3 days 20 hours gives intDay 3.
                            TimeSpan differendTime = IAPVip.dateTimeNowUtc - info.getPurchaseDate();

                            IAPVip.totalSecond1 = (int)differendTime.TotalSeconds;
                            int intDay = (int)differendTime.TotalDays;

                            if (GameSetting.isTester)
                            {
                                // For testers every elapsed minute counts as a day, so 90 minutes
                                // after purchase gives intDay 90; dividing by 1 leaves the value
                                // unchanged.
                                intDay = (int)(differendTime.TotalMinutes / 1);
                            }

                            // The last day already rewarded; -1 when absent, and addCoinGem writes
                            // -1 again on a new VIP 1 purchase.
                            int pref = PlayerPrefsX.GetInt("com.fenroza.cookit.vip1new", -1);//xem có reward chưa

                            // Number of days still owed. Example: intDay 3 with a stored -1 gives
                            // 4, covering days 0 to 3; if 3 is later stored, the result is 0 until
                            // day 4 begins.
                            int dayReward = intDay - pref;
                            Debug.LogError("intDay1=" + intDay);
                            if (dayReward > 0)
                            {
                          
                                // numberRewardVip1 takes the current day count, while totalReward1
                                // takes how many days are owed.
                                IAPVip.numberRewardVip1 = intDay;
                                IAPVip.hasRewardVip1 = true;
                                Debug.LogError("has reward Vip1=" + dayReward);
                                IAPVip.totalReward1 = dayReward;
                            }
                            else
                            {
                                IAPVip.hasRewardVip1 = false;
                            }
                        }
                        else
                        {
                            IAPVip.hasRewardVip1 = false;
                        }
                        if (IAPVip.hasVip1)
                        {
                            Debug.LogError("has vip1");
                        }

                    }
                    else
                    {
                        // Only this flag changes on a date mismatch; the trial, active and reward
                        // flags keep whatever values they already had.
                        IAPVip.isBuyedByDeviceOtherVip1 = true;
                    }
                }
                else
                {
                    Debug.Log("This product is not available for SubscriptionManager class, only products that are purchase by 1.19+ SDK can use this class.");
                }
            }
        }

        // VIP 2 and VIP 3 repeat the VIP 1 steps with their own keys and flags; unlike VIP 1, they
        // log nothing when the receipt check fails.
        if (product2.receipt != null)
        {
            if (product2.definition.type == ProductType.Subscription)
            {
                if (checkIfProductIsAvailableForSubscriptionManager(product2.receipt))
                {
                    var intro_json = (introductory_info_dict == null || !introductory_info_dict.ContainsKey(product2.definition.storeSpecificId)) ? null : introductory_info_dict[product2.definition.storeSpecificId];
                    var subscription_manager = new SubscriptionManager(product2, intro_json);
                    var info = subscription_manager.getSubscriptionInfo();

                    if (info.getPurchaseDate().ToString() == PlayerPrefs.GetString("DayBuyVip2"))
                    {
                        if (info.isFreeTrial().ToString() == "True")
                        {
                            IAPVip.isFreeTrialVip2 = true;
                        }
                        else
                        {
                            IAPVip.isFreeTrialVip2 = false;
                        }
                        if (info.isSubscribed().ToString() == "True" || (info.isExpired().ToString() == "False" && info.isCancelled().ToString() == "False"))
                        {
                            IAPVip.hasVip2 = true;
                        }
                        else
                        {
                            IAPVip.hasVip2 = false;
                        }

                        if (IAPVip.isFreeTrialVip2 || IAPVip.hasVip2)
                        {

                            TimeSpan differendTime = IAPVip.dateTimeNowUtc - info.getPurchaseDate();

                            IAPVip.totalSecond2 = (int)differendTime.TotalSeconds;
                            int intDay = (int)differendTime.TotalDays;

                            if (GameSetting.isTester)
                            {
                                intDay = (int)(differendTime.TotalMinutes / 1);
                            }

                            int pref = PlayerPrefsX.GetInt("com.fenroza.cookit.vip2", -1);//xem có reward chưa

                            int dayReward = intDay - pref;

                            if (dayReward > 0)
                            {
                                
                                IAPVip.numberRewardVip2 = intDay;
                                IAPVip.hasRewardVip2 = true;
                                IAPVip.totalReward2 = dayReward;
                            }
                            else
                            {
                                IAPVip.hasRewardVip2 = false;
                            }
                        }
                        else
                        {
                            IAPVip.hasRewardVip2 = false;
                        }
                    }
                    else
                    {
                        IAPVip.isBuyedByDeviceOtherVip2 = true;
                    }
                }
            }
        }

        if (product3.receipt != null)
        {
            if (product3.definition.type == ProductType.Subscription)
            {
                if (checkIfProductIsAvailableForSubscriptionManager(product3.receipt))
                {
                    var intro_json = (introductory_info_dict == null || !introductory_info_dict.ContainsKey(product3.definition.storeSpecificId)) ? null : introductory_info_dict[product3.definition.storeSpecificId];
                    var subscription_manager = new SubscriptionManager(product3, intro_json);
                    var info = subscription_manager.getSubscriptionInfo();
                    Debug.LogErrorFormat("info.getPurchaseDate () : {0} | GameConstan.KeyDayBuyIapVip3 : {1}", info.getPurchaseDate().ToString(), PlayerPrefs.GetString("DayBuyVip3"));
                    if (info.getPurchaseDate().ToString() == PlayerPrefs.GetString("DayBuyVip3"))
                    {
                        if (info.isFreeTrial().ToString() == "True")
                        {
                            IAPVip.isFreeTrialVip3 = true;
                        }
                        else
                        {
                            IAPVip.isFreeTrialVip3 = false;
                        }
                        if (info.isSubscribed().ToString() == "True" || (info.isExpired().ToString() == "False" && info.isCancelled().ToString() == "False"))
                        {
                            IAPVip.hasVip3 = true;
                        }
                        else
                        {
                            IAPVip.hasVip3 = false;
                        }

                        if (IAPVip.isFreeTrialVip3 || IAPVip.hasVip3)
                        {

                            TimeSpan differendTime = IAPVip.dateTimeNowUtc - info.getPurchaseDate();

                            IAPVip.totalSecond3 = (int)differendTime.TotalSeconds;
                            int intDay = (int)differendTime.TotalDays;

                            if (GameSetting.isTester)
                            {
                                intDay = (int)(differendTime.TotalMinutes / 1);
                            }

                            int pref = PlayerPrefsX.GetInt("com.fenroza.cookit.vip3new", -1);//xem có reward chưa

                            int dayReward = intDay - pref;

                            if (dayReward > 0)
                            {
                                
                                IAPVip.numberRewardVip3 = intDay;
                                IAPVip.hasRewardVip3 = true;
                                IAPVip.totalReward3 = dayReward;
                            }
                            else
                            {
                                IAPVip.hasRewardVip3 = false;
                            }
                        }
                        else
                        {
                            IAPVip.hasRewardVip3 = false;
                        }
                    }
                    else
                    {
                        IAPVip.isBuyedByDeviceOtherVip3 = true;
                    }
                }
            }
        }

    }

	/// <summary>
	/// Saves the VIP 3 purchase date string that CheckSubcription compares against, then reports
	/// the free trial or cancellation state to analytics. It needs the store initialized.
	/// ProcessPurchase calls it right after a VIP 3 purchase and again through Invoke 10 seconds
	/// later, and addCoinGem schedules it through Invoke after 2 seconds.
	/// </summary>
	public void SaveDayBuyVip3()
	{
		var introductory_info_dict = m_AppleExtensions.GetIntroductoryPriceDictionary();
		// Takes the product at position 26 of products.all, not the product found by ID.
		var product1 = m_StoreController.products.all[26];

		if (checkIfProductIsAvailableForSubscriptionManager(product1.receipt))
		{
			var intro_json = (introductory_info_dict == null || !introductory_info_dict.ContainsKey(product1.definition.storeSpecificId)) ? null : introductory_info_dict[product1.definition.storeSpecificId];
			var subscription_manager = new SubscriptionManager(product1, intro_json);
			var info = subscription_manager.getSubscriptionInfo();
			// Written through DataSyncUtils but read back in CheckSubcription through
			// PlayerPrefs.GetString under the same key.
			DataSyncUtils.SetString("DayBuyVip3", info.getPurchaseDate().ToString());

			var free_trial = info.isFreeTrial();
			var is_cancelled = info.isCancelled();

			// Analytics by case: a cancelled free trial reports a cancellation with the whole
			// remaining days, an active free trial reports the free trial event, a cancelled paid
			// subscription reports a cancellation, and an active paid one reports nothing.
			if(free_trial == UnityEngine.Purchasing.Result.True)
			{
				if (is_cancelled == UnityEngine.Purchasing.Result.True)
				{
					var remainTime = info.getRemainingTime();
					var remainDay = remainTime.Days;
					UnityAnalyticsManager.Subscription_canceled(SubscriptionType.masterChef, remainDay, true);
				}
				else
				{
					UnityAnalyticsManager.Subscription_free_trial(SubscriptionType.masterChef);
				}
			}
			else if(is_cancelled == UnityEngine.Purchasing.Result.True)
			{
				var remainTime = info.getRemainingTime();
				var remainDay = remainTime.Days;
				UnityAnalyticsManager.Subscription_canceled(SubscriptionType.masterChef, remainDay, true);
			}
		}
	}

    /// <summary>
    /// Only logs. The statics stay null, so IsInitialized stays false: BuyProductID shows its
    /// not-initialized error, and the next InitializePurchasing call, for example from
    /// OnApplicationPause, tries again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("OnInitializeFailed call");
	}

    /// <summary>
    /// Whisk count for the six base packs only; every other ID, including the larger variants,
    /// bundles and subscriptions, returns 0.
    /// </summary>
    public int GetGemsRewardCount(string name)
    {
        int numcoin = 0;
        switch (name)
        {
            case productGemPack1:
                numcoin = GameSetting.iapGem1;
                break;
            case productGemPack2:
                numcoin = GameSetting.iapGem2;
                break;
            case productGemPack3:
                numcoin = GameSetting.iapGem3;
                break;
            case productGemPack4:
                numcoin = GameSetting.iapGemPackGem1;
                break;
            case productGemPack5:
                numcoin = GameSetting.iapGemPackGem2;
                break;
            case productGemPack6:
                numcoin = GameSetting.iapGemPackGem3;
                break;
			default:
				break;
		}
        return numcoin;
    }

    /// <summary>
    /// Unity passes true when the app is being paused; initialization is retried then, and the call
    /// returns at once if the store is already running.
    /// </summary>
    void OnApplicationPause(bool focusStatus)
    {
        if (focusStatus)
        {
            InitializePurchasing();
            print("wohoo");
        }
    }


    /// <summary>
    /// Grants the pending rewardType through addCoinGem and then clears it. When the map top bar
    /// exists, it first shows the gem popup and pauses top bar updates, and for the starter pack it
    /// also plays the flying coin and gem icons. With an empty rewardType it only clears the field
    /// again.
    /// </summary>
    void RewardPromoCodeVCs()
    {
        if (rewardType != string.Empty)
        {
            if (TopBarMap.instance)
            {
                TopBarMap.instance.ShowGemPopup();
                TopBarMap.isUpdateTopBar = false;
                // The icon animation uses the starter pack amounts from GameSetting, while the
                // grant itself goes through addCoinGem.
                if (rewardType.Equals(IAPControler.productStarterPack))
				{
                    IAPItem.intance.FlyIconReward(GameSetting.iapCoinStarterPack, GameSetting.iapGemStarterPack);
                    addCoinGem(rewardType);
                }
                else
                    addCoinGem(rewardType);
            }
            else
            {
				if (rewardType.Equals(IAPControler.productStarterPack))
                    addCoinGem(rewardType);
                else
                    addCoinGem(rewardType);

            }
        }
        
        // Cleared on every call, so a reward is granted at most once per assignment of rewardType.
        rewardType = string.Empty;


    }


   
    /// <summary>
    /// Unity IAP calls this for each delivered purchase, including deliveries it repeats because an
    /// earlier one was not completed. Every path that returns gives Complete, which tells Unity IAP
    /// the transaction is finished, so a rejected delivery is not offered again. The order is:
    /// local receipt check, then the VIP screen case, then either the promo branch when
    /// isIAPClicked is false or the normal grant branch.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // An invalid receipt grants nothing; the tap flag and the loading indicator are reset so
        // the shop screen can be used again.
        if (!IsReceiptValid(args.purchasedProduct))
        {
            isIAPClicked = false;
            if (IAPInfo.intance)
            {
                IAPInfo.intance.loadingObject.SetActive(false);
            }
            return PurchaseProcessingResult.Complete;
        }

        // When a VIP purchase screen is showing and IAPVip.isBuyVip is set, the delivery is
        // handled as VIP 3 whatever its product ID is: the reward counter goes to -1, the screens
        // close, the purchase date is saved, the VIP reward runs, analytics are sent and 5 is
        // added to recorded spend.
        if ((IAPVipIOS.intance != null && IAPVip.isBuyVip && IAPVipIOS.intance.gameObject.activeSelf) || (BuyIAPVip.intance != null && IAPVip.isBuyVip && BuyIAPVip.intance.gameObject.activeSelf))
        {
            DataSyncUtils.SetInt("com.fenroza.cookit.vip3new", -1);
            if (IAPVipIOS.intance != null)
            {
                IAPVipIOS.intance.gameObject.SetActive(false);
            }
            if (BuyIAPVip.intance != null)
            {
                BuyIAPVip.intance.gameObject.SetActive(false);
            }
			SaveDayBuyVip3();
			IAPVipController.intance.RewardVip();
            UnityAnalyticsManager.Subscription_purchase(SubscriptionType.masterChef);
            // Invoke calls SaveDayBuyVip3 by name after 10 seconds, in addition to the immediate
            // call above.
            Invoke("SaveDayBuyVip3", 10);
            SetMoney(5);
            DataSyncUtils.SetInt("keyBuyedIAP", 1);
            return PurchaseProcessingResult.Complete;
        }
        try
        {

            // A delivery with no preceding BuyProductID, such as a promo code redemption, lands
            // here. Nothing is granted directly: the matched product's reward is only recorded in
            // GameSetting.modelRewardProme, hasPromo is set for gem and starter packs, and
            // AddPromoCoinsGems only stores the purchase flag. isIAPClicked stays false.
            if (!isIAPClicked)//IAP PROMOCODE
            {
                print("IAP PROMOCODE UNPROTECTED");
                // A fresh reward object for each delivery, so fields set by an earlier promo do
                // not carry over.
                GameSetting.modelRewardProme = new ModelReward();
                if (String.Equals(args.purchasedProduct.definition.id, IAPControler.productGemPack1, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack1);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGem1;

                }
                else if (String.Equals(args.purchasedProduct.definition.id, IAPControler.productGemPack2, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack2);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGem2;
                }
                else if (String.Equals(args.purchasedProduct.definition.id, IAPControler.productGemPack3, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack3);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGem3;
                }
                else if (String.Equals(args.purchasedProduct.definition.id, IAPControler.productGemPack4, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack4);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGemPackGem1;
                }
                else if (String.Equals(args.purchasedProduct.definition.id, IAPControler.productGemPack5, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack5);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGemPackGem2;
                }
                else if (String.Equals(args.purchasedProduct.definition.id, IAPControler.productGemPack6, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack6);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGemPackGem3;
                }
                else if (String.Equals(args.purchasedProduct.definition.id, IAPControler.productStarterPack, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productStarterPack);
                    GameSetting.hasPromo = true;
					// Both starter packs record the same fixed amounts, written here as literals
					// rather than read from GameSetting.
					GameSetting.modelRewardProme.coin = 4000;
					GameSetting.modelRewardProme.whisk = 300;
					GameSetting.modelRewardProme.boostIce = 10;
					GameSetting.modelRewardProme.boostCake = 3;
					GameSetting.modelRewardProme.boostServe = 5;
					GameSetting.modelRewardProme.infiniteHeart = 86400;
				}
                else if (String.Equals(args.purchasedProduct.definition.id, IAPControler.productStarterPackSale, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productStarterPackSale);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.coin = 4000;
                    GameSetting.modelRewardProme.whisk = 300;
                    GameSetting.modelRewardProme.boostIce = 10;
                    GameSetting.modelRewardProme.boostCake = 3;
                    GameSetting.modelRewardProme.boostServe = 5;
                    GameSetting.modelRewardProme.infiniteHeart = 86400;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack1x3, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack1x3);
                    GameSetting.hasPromo = true;
                    // The 1x3 pack takes whisks and tickets from rewardIAPNormal at indexes 0 and
                    // 7, the same values addCoinGem grants for it, while the other variants
                    // multiply a base pack by 3 or 5.
                    GameSetting.modelRewardProme.whisk = GameSetting.rewardIAPNormal[0];
                    GameSetting.modelRewardProme.tickets = GameSetting.rewardIAPNormal[7];
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack1x5, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack1x5);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGem1 * 5;

                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack2x3, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack2x3);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGem2 * 3;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack2x5, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack2x5);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGem2 * 5;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack3x3, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack3x3);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGem3 * 3;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack3x5, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack3x5);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGem3 * 5;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack4x3, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack4x3);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGemPackGem1 * 3;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack4x5, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack4x5);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGemPackGem1 * 5;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack5x3, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack5x3);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGemPackGem2 * 3;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack5x5, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack5x5);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGemPackGem2 * 5;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack6x3, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack6x3);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGemPackGem3 * 3;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productGemPack6x5, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productGemPack6x5);
                    GameSetting.hasPromo = true;
                    GameSetting.modelRewardProme.whisk = GameSetting.iapGemPackGem3 * 5;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productPantry, StringComparison.Ordinal))
                {
                    // Pantry and bundle matches do not set hasPromo, unlike the gem and starter
                    // pack matches above.
                    AddPromoCoinsGems(productPantry);
                    GameSetting.modelRewardProme.coin = 10000;
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productBundle1, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productBundle1);
                    // Bundle arrays are read by fixed index: 0 whisks, 1 to 6 the six boosts in
                    // the order assigned here, and 7 tickets, so each array needs at least eight
                    // entries; addCoinGem reads them in the same order.
                    GameSetting.modelRewardProme.whisk = GameSetting.rewardIAPBundles1[0];
                    GameSetting.modelRewardProme.boostX2 = GameSetting.rewardIAPBundles1[1];
                    GameSetting.modelRewardProme.boostPan = GameSetting.rewardIAPBundles1[2];
                    GameSetting.modelRewardProme.boostTime = GameSetting.rewardIAPBundles1[3];
                    GameSetting.modelRewardProme.boostCake = GameSetting.rewardIAPBundles1[4];
                    GameSetting.modelRewardProme.boostIce = GameSetting.rewardIAPBundles1[5];
                    GameSetting.modelRewardProme.boostServe = GameSetting.rewardIAPBundles1[6];
                    GameSetting.modelRewardProme.tickets = GameSetting.rewardIAPBundles1[7];
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productBundle2, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productBundle2);
 
                    GameSetting.modelRewardProme.whisk = GameSetting.rewardIAPBundles2[0];
                    GameSetting.modelRewardProme.boostX2 = GameSetting.rewardIAPBundles2[1];
                    GameSetting.modelRewardProme.boostPan = GameSetting.rewardIAPBundles2[2];
                    GameSetting.modelRewardProme.boostTime = GameSetting.rewardIAPBundles2[3];
                    GameSetting.modelRewardProme.boostCake = GameSetting.rewardIAPBundles2[4];
                    GameSetting.modelRewardProme.boostIce = GameSetting.rewardIAPBundles2[5];
                    GameSetting.modelRewardProme.boostServe = GameSetting.rewardIAPBundles2[6];
                    GameSetting.modelRewardProme.tickets = GameSetting.rewardIAPBundles2[7];
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productBundle3, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productBundle3);
                    GameSetting.modelRewardProme.whisk = GameSetting.rewardIAPBundles3[0];
                    GameSetting.modelRewardProme.boostX2 = GameSetting.rewardIAPBundles3[1];
                    GameSetting.modelRewardProme.boostPan = GameSetting.rewardIAPBundles3[2];
                    GameSetting.modelRewardProme.boostTime = GameSetting.rewardIAPBundles3[3];
                    GameSetting.modelRewardProme.boostCake = GameSetting.rewardIAPBundles3[4];
                    GameSetting.modelRewardProme.boostIce = GameSetting.rewardIAPBundles3[5];
                    GameSetting.modelRewardProme.boostServe = GameSetting.rewardIAPBundles3[6];
                    GameSetting.modelRewardProme.tickets = GameSetting.rewardIAPBundles3[7];
                }
                else if (string.Equals(args.purchasedProduct.definition.id, productBundle4, StringComparison.Ordinal))
                {
                    AddPromoCoinsGems(productBundle4);
                    GameSetting.modelRewardProme.whisk = GameSetting.rewardIAPBundles4[0];
                    GameSetting.modelRewardProme.boostX2 = GameSetting.rewardIAPBundles4[1];
                    GameSetting.modelRewardProme.boostPan = GameSetting.rewardIAPBundles4[2];
                    GameSetting.modelRewardProme.boostTime = GameSetting.rewardIAPBundles4[3];
                    GameSetting.modelRewardProme.boostCake = GameSetting.rewardIAPBundles4[4];
                    GameSetting.modelRewardProme.boostIce = GameSetting.rewardIAPBundles4[5];
                    GameSetting.modelRewardProme.boostServe = GameSetting.rewardIAPBundles4[6];
                    GameSetting.modelRewardProme.tickets = GameSetting.rewardIAPBundles4[7];
                }
 
            }
            else
            {
                // Normal branch: the tapped purchase has come back, so the flag and the loading
                // indicator are reset before validation.
                isIAPClicked = false;
                if (IAPInfo.intance)
                {
                    IAPInfo.intance.loadingObject.SetActive(false);
                }

                // Starts true, and only the IAPSecurityException path below changes it, and that
                // path returns straight away.
                var validPurchase = true; 
				var productId = args.purchasedProduct.definition.storeSpecificId;
				var isoCurrencyCode = args.purchasedProduct.metadata.isoCurrencyCode;
				var nameProduct = args.purchasedProduct.metadata.localizedTitle;
				// The purchased product
				m_LastTransationID = args.purchasedProduct.transactionID; //this is the transaction ID for the paying customer.
				m_LastReceipt = args.purchasedProduct.receipt;

                m_PurchaseInProgress = false;

                // If Unity Channel was selected we can optionaly fetch the receipt payload (receipts will not be received).
                if (m_IsUnityChannelSelected)
                {
                    // Only logs receipt details; m_IsUnityChannelSelected is set in Awake when
                    // running on Android with XiaomiMiPay as the selected store.
                    var unifiedReceipt = JsonUtility.FromJson<UnifiedReceipt>(args.purchasedProduct.receipt);
                    if (unifiedReceipt != null && !string.IsNullOrEmpty(unifiedReceipt.Payload))
                    {
                        var purchaseReceipt = JsonUtility.FromJson<UnityChannelPurchaseReceipt>(unifiedReceipt.Payload);

                        Debug.LogFormat(
                            "UnityChannel receipt: storeSpecificId = {0}, transactionId = {1}, orderQueryToken = {2}",
                            purchaseReceipt.storeSpecificId,
                            purchaseReceipt.transactionId,
                            purchaseReceipt.orderQueryToken
                        );
                    }
                }

                // If we are running on an Android device and have elected to obtain Google tokens, we do so here.
                if (m_IsGooglePlayStoreSelected ||
                    (m_IsUnityChannelSelected && m_FetchReceiptPayloadOnPurchase) ||
                    Application.platform == RuntimePlatform.IPhonePlayer ||
                    Application.platform == RuntimePlatform.OSXPlayer ||
                    Application.platform == RuntimePlatform.tvOS)
                {

					// Prepare the validator with the obfuscated store secrets.
					CrossPlatformValidator validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(),
                        Application.identifier);
                    

                    // Validates again the receipt that IsReceiptValid accepted, this time listing
                    // each receipt inside it with extra fields for Google Play, Unity Channel and
                    // Apple receipts; Validate throws IAPSecurityException for a receipt that
                    // fails.
                    try
                    {
                        // On Google Play, result has a single product ID.
                        // On Apple stores, receipts contain multiple products.
                        // For informational purposes, we list the receipt(s)
						foreach (IPurchaseReceipt receipt in validator.Validate(args.purchasedProduct.receipt))
						{
							Debug.Log(receipt.productID);
							Debug.Log(receipt.purchaseDate);
                            Debug.Log(receipt.transactionID);

							GooglePlayReceipt google = receipt as GooglePlayReceipt;
							if (null != google)
							{
								Debug.Log(google.purchaseState);
							}

							UnityChannelReceipt unity = receipt as UnityChannelReceipt;
							if (null != unity)
							{
								Debug.Log(unity.productID);
								Debug.Log(unity.purchaseDate);
								Debug.Log(unity.transactionID);
							}

							AppleInAppPurchaseReceipt apple = receipt as AppleInAppPurchaseReceipt;
							if (null != apple)
							{
								Debug.Log(apple.originalTransactionIdentifier);
								Debug.Log(apple.subscriptionExpirationDate);
								Debug.Log(apple.cancellationDate);
								Debug.Log(apple.quantity);
							}
						}
                    }
					catch (IAPSecurityException e)
					{
						// A receipt failing here grants nothing and still completes the
						// transaction.
						Debug.Log("Invalid receipt, not unlocking content. " + e);
						validPurchase = false;
						return PurchaseProcessingResult.Complete;
					}
				}

                // Matches the product ID to its grant in addCoinGem; subscription deliveries also
                // come this way when no VIP screen is active. An ID not listed grants nothing, but
                // the Facebook and analytics reports below still run for it.
                if (validPurchase)
                {
                    print("IAP VALID PURCHASE");
                    #region XU LY RESTORE COIN
                    if (String.Equals(args.purchasedProduct.definition.id, productGemPack1, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack1);
                    }
                    else if (String.Equals(args.purchasedProduct.definition.id, productGemPack2, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack2);
                    }
                    else if (String.Equals(args.purchasedProduct.definition.id, productGemPack3, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack3);
                    }
                    else if (String.Equals(args.purchasedProduct.definition.id, productGemPack4, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack4);
                    }
                    else if (String.Equals(args.purchasedProduct.definition.id, productGemPack5, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack5);
                    }
                    else if (String.Equals(args.purchasedProduct.definition.id, productGemPack6, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack6);
                    }
                    else if (String.Equals(args.purchasedProduct.definition.id, productStarterPack, StringComparison.Ordinal))
                    {
                        addCoinGem(productStarterPack);
                    }
                    else if (String.Equals(args.purchasedProduct.definition.id, productStarterPackSale, StringComparison.Ordinal))
                    {
                        addCoinGem(productStarterPackSale);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack1x3, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack1x3);

                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack1x5, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack1x5);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack2x3, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack2x3);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack2x5, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack2x5);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack3x3, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack3x3);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack3x5, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack3x5);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack4x3, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack4x3);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack4x5, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack4x5);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack5x3, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack5x3);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack5x5, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack5x5);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack6x3, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack6x3);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productGemPack6x5, StringComparison.Ordinal))
                    {
                        addCoinGem(productGemPack6x5);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productPantry, StringComparison.Ordinal))
                    {
                        addCoinGem(productPantry);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productBundle1, StringComparison.Ordinal))
                    {
                        addCoinGem(productBundle1);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productBundle2, StringComparison.Ordinal))
                    {
                        addCoinGem(productBundle2);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productBundle3, StringComparison.Ordinal))
                    {
                        addCoinGem(productBundle3);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productBundle4, StringComparison.Ordinal))
                    {
                        addCoinGem(productBundle4);
                    }
                    else if (string.Equals(args.purchasedProduct.definition.id, productVip1, StringComparison.Ordinal))
					{
						addCoinGem(productVip1);
					}
					else if (string.Equals(args.purchasedProduct.definition.id, productVip2, StringComparison.Ordinal))
					{
						addCoinGem(productVip2);
					}

					else if (string.Equals(args.purchasedProduct.definition.id, productVip3, StringComparison.Ordinal))
					{
						addCoinGem(productVip3);
					}


					#endregion

					// In a broken sandbox the reward has already been granted, but the purchase is
					// not reported to Facebook or to analytics.
					if (Application.sandboxType == ApplicationSandboxType.SandboxBroken)
                    {
                        return PurchaseProcessingResult.Complete;
                    }
                    var dispParams = new Dictionary<string, object>();
                    dispParams["id"] = productId;
					dispParams["title"] = nameProduct;
                    // The price is reported as a float in the store's currency, with the
                    // store-specific ID and the localized title as extra parameters.
                    FB.LogPurchase(((float)args.purchasedProduct.metadata.localizedPrice), isoCurrencyCode, dispParams);
 
                    // Reported with the generic product ID and the transaction ID, unlike the
                    // Facebook call above, which uses the store-specific ID.
                    UnityAnalyticsManager.Transactions(args.purchasedProduct.definition.id, (float)args.purchasedProduct.metadata.localizedPrice, isoCurrencyCode, args.purchasedProduct.transactionID);
                }
            }

        }
        catch (Exception ex)
        {
            // Any exception thrown while granting is logged and the purchase is still completed,
            // so whatever was granted before the exception stays and the store will not deliver it
            // again.
            Debug.Log("Exception in ProcessPurchase: " + ex);
            return PurchaseProcessingResult.Complete;
        }

        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Validates locally only on Google Play, on Unity Channel with receipt fetching, and on Apple
    /// platforms; anywhere else, such as in the editor or on other Android stores, every receipt
    /// counts as valid. The check uses CrossPlatformValidator with the GooglePlayTangle and
    /// AppleTangle data and the app's bundle identifier.
    /// </summary>
    private bool IsReceiptValid(Product product)
    {
        // The same platform condition as the validation step in ProcessPurchase, so both agree on
        // when a receipt gets checked.
        if (!(m_IsGooglePlayStoreSelected ||
            (m_IsUnityChannelSelected && m_FetchReceiptPayloadOnPurchase) ||
            Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer ||
            Application.platform == RuntimePlatform.tvOS))
        {
            return true;
        }
        // Any exception, not only IAPSecurityException, makes the receipt count as invalid, so a
        // malformed receipt is refused rather than letting the exception escape.
        try
        {
            CrossPlatformValidator receiptValidator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(),
                Application.identifier);
            receiptValidator.Validate(product.receipt);
            return true;
        }
        catch (IAPSecurityException e)
        {
            Debug.Log("Invalid receipt, not unlocking content. " + e);
            return false;
        }
        catch (Exception e)
        {
            Debug.Log("Receipt could not be validated, not unlocking content. " + e);
            return false;
        }
    }

    /// <summary>
    /// Reacts only when the failure reason's name contains UserCancelled: it logs a cancel event
    /// with the price and shows the error popup on the active IAPInfo or IAPVipIOS screen. Any
    /// other reason ends the call with loading indicators and isIAPClicked left as they were.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Matching on the enum's name means any reason whose name contains UserCancelled takes
        // this path.
        if (failureReason.ToString().Contains("UserCancelled"))
        {
            var currency = product.metadata.isoCurrencyCode;
            var itemName = product.metadata.localizedTitle;
            GameSetting.LogEvent("Purchase Canceled", (float)product.metadata.localizedPrice);
            if (IAPInfo.intance && IAPInfo.intance.gameObject.activeSelf)
            {
                IAPInfo.intance.loadingObject.SetActive(false);
                IAPInfo.intance.popupErorrIAP.SetActive(true);
            }
            else if (IAPVipIOS.intance && IAPVipIOS.intance.gameObject.activeSelf)
            {
                IAPVipIOS.intance.loadingObject.SetActive(false);
                IAPVipIOS.intance.popupErorrIAP.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Only stores the keyBuyedIAP flag, whatever the product.
    /// </summary>
    public void AddPromoCoinsGems(string name)
    {
        
        DataSyncUtils.SetInt("keyBuyedIAP", 1);
    }

	/// <summary>
	/// Grants the goods for one product ID and records the purchase. Most packs play the purchase
	/// sound, add to recorded spend through SetMoney, show the gift box effect with its change log
	/// entry, and call OnBuySuccess. The collect sound before the switch and the flags after it run
	/// on every call, even for an ID that matches no case.
	/// </summary>
	public void addCoinGem(string name)
	{
		ModelReward modelReward = new ModelReward();
		// Played for every ID before the switch, so subscription and unmatched IDs play it too.
		SoundManager.instance.Sound_CollectGem();
		switch (name)
		{
			case productGemPack1:
				SoundManager.instance.Sound_BuyIAP();
				// Adds the pack's fixed spend value from GameSetting, not the store price; the
				// running total then decides the customer type in GetTypeCustomer.
				SetMoney(GameSetting.moneyPack1);
				modelReward.whisk = GameSetting.iapGem1;
				OnShowGiftBoxEffect(modelReward, name);
				UnityAnalyticsManager.Whisk_purchase(GameSetting.iapGem1);
				OnBuySuccess();
				break;

			case productGemPack2:
				modelReward.whisk = GameSetting.iapGem2;
				SoundManager.instance.Sound_BuyIAP();
				SetMoney(GameSetting.moneyPack2);
				OnShowGiftBoxEffect(modelReward, name);
				UnityAnalyticsManager.Whisk_purchase(GameSetting.iapGem2);
				OnBuySuccess();
				break;
			case productGemPack3:
				modelReward.whisk = GameSetting.iapGem3;
				OnShowGiftBoxEffect(modelReward, name);

				SoundManager.instance.Sound_BuyIAP();
				SetMoney(GameSetting.moneyPack3);
				OnBuySuccess();
				UnityAnalyticsManager.Whisk_purchase(GameSetting.iapGem3);
				break;
			case productGemPack4:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGemPackGem1;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack4);
				OnBuySuccess();
				UnityAnalyticsManager.Whisk_purchase(GameSetting.iapGemPackGem1);
				break;
			case productGemPack5:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGemPackGem2;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack5);
				GameSetting.LogEvent("Gem_Purchases", GameSetting.iapGemPackGem2);
				OnBuySuccess();
				UnityAnalyticsManager.Whisk_purchase(GameSetting.iapGemPackGem2);
				break;
			case productGemPack6:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGemPackGem3;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack6);
				OnBuySuccess();
				UnityAnalyticsManager.Whisk_purchase(GameSetting.iapGemPackGem3);
				break;
			// Starter packs grant only once: after is_buy_starter_pack is stored, any later
			// delivery of either starter pack skips the reward. The restore button is hidden by
			// its scene path whatever happens, and the reward shown comes from DataManager when it
			// exists, otherwise a new ModelReward.
			case productStarterPack:
				GameObject gameObject = GameObject.Find("Canvas/Setting/BtnRestore");
				if (gameObject)
				{
					gameObject.SetActive(false);
				}
				ModelReward modelReward2 = new ModelReward();
				if (DataManager.Instance)
				{
					modelReward2 = DataManager.Instance.rewardBuyStarterPack;
				}
				// Both starter packs check and set this one key, so buying either blocks the
				// reward of the other.
				if (!PlayerPrefs.HasKey("is_buy_starter_pack"))
				{
					SetMoney(GameSetting.moneyStarterPack);
					DataSyncUtils.SetInt("is_buy_starter_pack", 1);
					SoundManager.instance.Sound_BuyIAP();
					if (StarterPackControler.intance)
					{
						StarterPackControler.intance.OnShowEffect(modelReward2);
					}
					GameSetting._isShowAdsOrSpOnMap = false;
					UnityAnalyticsManager.Coin_purchase(modelReward2.coin, "starter_pack");
					UnityAnalyticsManager.Whisk_purchase(modelReward2.whisk);
					// Passing true lets OnBuySuccess apply the starter pack case when setting
					// infinite hearts.
					OnBuySuccess(true);
				}
				break;
			case productStarterPackSale:
				GameObject gameObject2 = GameObject.Find("Canvas/Setting/BtnRestore");
				if (gameObject2)
				{
					gameObject2.SetActive(false);
				}
				ModelReward modelReward3 = new ModelReward();
				if (DataManager.Instance)
				{
					modelReward3 = DataManager.Instance.rewardBuyStarterPack;
				}
				if (!PlayerPrefs.HasKey("is_buy_starter_pack"))
				{
					SetMoney(GameSetting.moneyStarterPackSale);
					DataSyncUtils.SetInt("is_buy_starter_pack", 1);
					SoundManager.instance.Sound_BuyIAP();
					if (StarterPackControler.intance)
					{
						StarterPackControler.intance.OnShowEffect(modelReward3);
					}
					GameSetting._isShowAdsOrSpOnMap = false;
					UnityAnalyticsManager.Coin_purchase(modelReward3.coin, "starter_pack_sale");
					UnityAnalyticsManager.Whisk_purchase(modelReward3.whisk);
					OnBuySuccess(true);
				}
				break;
			// Pantry notifies the coin screen and the map so they reset the pack, logs the pantry
			// coin total, and adds achievements 37 and 20 directly instead of through
			// OnBuySuccess; the spend is added last.
			case productPantry:
				SoundManager.instance.Sound_BuyIAP();
				if (UICoinIAP.Instance)
				{
					UICoinIAP.Instance.OnBuySucess();
					UICoinIAP.Instance.OnResetData();
				}
				if (UIMapHandle.Instance)
				{
					UIMapHandle.Instance.OnResetPantryPack();
				}
				UnityAnalyticsManager.Coin_purchase(GameSupport.GameData.totalCoinPantry, "pantry_prize");
				GameSetting.LogEvent("Click_to_buy_coin_pantry_pack_completed", 1);
				// Achievement 20 is the same one OnBuySuccess adds, so every pack adds it exactly
				// once per grant.
				AchievementControl.AddScoreAchiment(AchievementType.Type37, 1, false); // buy coin pantry pack
				AchievementControl.AddScoreAchiment(AchievementType.Type20, 1, false); // IAP
				if (AchievementControl.intance)
				{
					AchievementControl.intance.OnUpdateAchievement(AchievementType.Type37);
					AchievementControl.intance.OnUpdateAchievement(AchievementType.Type20);
				}
				SetMoney(GameSetting.moneyPantry);
				break;

			case productGemPack1x3:
				SoundManager.instance.Sound_BuyIAP();
				// The 1x3 pack differs from the other variants: it records a fixed 20 of spend,
				// plays its effect through UIIAPVipHandle instead of UIIAPHandle, writes the
				// change log directly, and takes whisks and tickets from rewardIAPNormal.
				SetMoney(20);
				modelReward.whisk = GameSetting.rewardIAPNormal[0];
				modelReward.tickets = GameSetting.rewardIAPNormal[7];
				UIIAPVipHandle.Instance.OnPlayEffectGiftBox(modelReward);
				AddChangeLogIAP(modelReward, name);
				OnBuySuccess();
				break;

			case productGemPack1x5:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGem1 * 5;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack1 * 5);
				OnBuySuccess();
				break;
			case productGemPack2x3:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGem2 * 3;
				OnShowGiftBoxEffect(modelReward, name);
				// The x3 variants add 1.5 times the base spend and the x5 variants 5 times; with a
				// base spend of 2, for example, they add 3 and 10.
				SetMoney(GameSetting.moneyPack2 * 1.5f);
				OnBuySuccess();
				break;

			case productGemPack2x5:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGem2 * 5;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack2 * 5);
				OnBuySuccess();
				break;
			case productGemPack3x3:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGem3 * 3;
				SetMoney(GameSetting.moneyPack3 * 1.5f);
				OnShowGiftBoxEffect(modelReward, name);
				OnBuySuccess();
				break;
			case productGemPack3x5:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGem3 * 5;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack3 * 5);
				OnBuySuccess();
				break;
			case productGemPack4x3:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGemPackGem1 * 3;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack4 * 1.5f);
				OnBuySuccess();
				break;
			case productGemPack4x5:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGemPackGem1 * 5;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack4 * 5);
				OnBuySuccess();
				break;
			case productGemPack5x3:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGemPackGem2 * 3;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack5 * 1.5f);
				OnBuySuccess();
				break;
			case productGemPack5x5:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGemPackGem2 * 5;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack5 * 5);
				OnBuySuccess();
				break;
			case productGemPack6x3:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.iapGemPackGem3 * 3;
				OnShowGiftBoxEffect(modelReward, name);
				SetMoney(GameSetting.moneyPack6 * 1.5f);
				OnBuySuccess();
				break;
			case productGemPack6x5:
				modelReward.whisk = GameSetting.iapGemPackGem3 * 5;
				OnShowGiftBoxEffect(modelReward, name);
				SoundManager.instance.Sound_BuyIAP();
				SetMoney(GameSetting.moneyPack6 * 5);
				OnBuySuccess();
				break;
			// Bundles read the same fixed indexes as the promo branch: 0 whisks, 1 to 6 boosts, 7
			// tickets.
			case productBundle1:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.rewardIAPBundles1[0];
				modelReward.boostX2 = GameSetting.rewardIAPBundles1[1];
				modelReward.boostPan = GameSetting.rewardIAPBundles1[2];
				modelReward.boostTime = GameSetting.rewardIAPBundles1[3];
				modelReward.boostCake = GameSetting.rewardIAPBundles1[4];
				modelReward.boostIce = GameSetting.rewardIAPBundles1[5];
				modelReward.boostServe = GameSetting.rewardIAPBundles1[6];
				modelReward.tickets = GameSetting.rewardIAPBundles1[7];
				// BUNDLE_PACK makes the change log use the bundle event and also report tickets;
				// the spend values 3, 6, 30 and 75 for the four bundles are literals.
				OnShowGiftBoxEffect(modelReward, name, IAP_TYPE.BUNDLE_PACK);
				OnBuySuccess();
				SetMoney(3);
				UnityAnalyticsManager.Bundle_purchase(1);
				break;
			case productBundle2:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.rewardIAPBundles2[0];
				modelReward.boostX2 = GameSetting.rewardIAPBundles2[1];
				modelReward.boostPan = GameSetting.rewardIAPBundles2[2];
				modelReward.boostTime = GameSetting.rewardIAPBundles2[3];
				modelReward.boostCake = GameSetting.rewardIAPBundles2[4];
				modelReward.boostIce = GameSetting.rewardIAPBundles2[5];
				modelReward.boostServe = GameSetting.rewardIAPBundles2[6];
				modelReward.tickets = GameSetting.rewardIAPBundles2[7];
				OnShowGiftBoxEffect(modelReward, name, IAP_TYPE.BUNDLE_PACK);
				SetMoney(6);
				OnBuySuccess();
				UnityAnalyticsManager.Bundle_purchase(2);
				break;
			case productBundle3:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.rewardIAPBundles3[0];
				modelReward.boostX2 = GameSetting.rewardIAPBundles3[1];
				modelReward.boostPan = GameSetting.rewardIAPBundles3[2];
				modelReward.boostTime = GameSetting.rewardIAPBundles3[3];
				modelReward.boostCake = GameSetting.rewardIAPBundles3[4];
				modelReward.boostIce = GameSetting.rewardIAPBundles3[5];
				modelReward.boostServe = GameSetting.rewardIAPBundles3[6];
				modelReward.tickets = GameSetting.rewardIAPBundles3[7];
				OnShowGiftBoxEffect(modelReward, name, IAP_TYPE.BUNDLE_PACK);
				SetMoney(30);
				OnBuySuccess();
				UnityAnalyticsManager.Bundle_purchase(3);
				break;
			case productBundle4:
				SoundManager.instance.Sound_BuyIAP();
				modelReward.whisk = GameSetting.rewardIAPBundles4[0];
				modelReward.boostX2 = GameSetting.rewardIAPBundles4[1];
				modelReward.boostPan = GameSetting.rewardIAPBundles4[2];
				modelReward.boostTime = GameSetting.rewardIAPBundles4[3];
				modelReward.boostCake = GameSetting.rewardIAPBundles4[4];
				modelReward.boostIce = GameSetting.rewardIAPBundles4[5];
				modelReward.boostServe = GameSetting.rewardIAPBundles4[6];
				modelReward.tickets = GameSetting.rewardIAPBundles4[7];
				OnShowGiftBoxEffect(modelReward, name, IAP_TYPE.BUNDLE_PACK);
				OnBuySuccess();
				SetMoney(75);
				UnityAnalyticsManager.Bundle_purchase(4);
				break;
			case productVip1:
				// Resets VIP 1's last rewarded day to -1, so CheckSubcription counts every day
				// since purchase, with day 0 already owed as one reward.
				DataSyncUtils.SetInt("com.fenroza.cookit.vip1new", -1);
				IAPVip.intance.RewardVip1();
				SoundManager.instance.Sound_BuyIAP();
				UnityAnalyticsManager.Subscription_purchase(SubscriptionType.chef);
				break;
			case productVip2:
				DataSyncUtils.SetInt("com.fenroza.cookit.vip2", -1);
				IAPVip.intance.RewardVip2();
				SoundManager.instance.Sound_BuyIAP();
				UnityAnalyticsManager.Subscription_purchase(SubscriptionType.masterChef);
				break;
			case productVip3:
				// Same reset for VIP 3; unlike VIP 1 and 2, it also closes both VIP purchase
				// screens.
				DataSyncUtils.SetInt("com.fenroza.cookit.vip3new", -1);
				IAPVipController.intance.RewardVip();
				if (IAPVipIOS.intance != null)
				{
					IAPVipIOS.intance.gameObject.SetActive(false);
				}
				if (BuyIAPVip.intance != null)
				{
					BuyIAPVip.intance.gameObject.SetActive(false);
				}
				UnityAnalyticsManager.Subscription_purchase(SubscriptionType.masterChef);
				// Invoke calls by method name, so SaveDayBuyVip3 must keep that exact name; the
				// date is saved 2 seconds after the grant.
				Invoke("SaveDayBuyVip3", 2);
				break;
		}
		// These run for every name, even one that matched no case: they mark that a purchase
		// happened and clear GameSetting._isIap.
		IAPInfo.isBuyIAP = true;
		DataSyncUtils.SetInt("keyBuyedIAP", 1);
		Debug.LogError("SetInt iap");
		DataSyncUtils.SetInt("buyAnyThing", 1);
		GameSetting._isIap = false;
    }
    /// <summary>
    /// Shows the reward box effect and add log change for user
    /// </summary>
    /// <param name="modelReward">Model reward.</param>
    /// <param name="productIAP">Product id.</param>
    /// <param name="iapType">Iap type.</param>
    void OnShowGiftBoxEffect(ModelReward modelReward, string productIAP,IAP_TYPE iapType = IAP_TYPE.WHISKS_PACK)
	{
		// The default WHISKS_PACK type is what every gem pack call uses; only the bundles pass
		// BUNDLE_PACK.
		UIIAPHandle.Instance.OnPlayEffectGiftBox(modelReward);
		AddChangeLogIAP(modelReward, productIAP, iapType);
	}

	void AddChangeLogIAP(ModelReward modelReward, string productIAP, IAP_TYPE iapType = IAP_TYPE.WHISKS_PACK)
	{
		// A reward with no whisks records nothing, even if it has tickets or boosts.
		if (modelReward.whisk == 0)
		{
			return;
		}
		// Each type writes the same whisk amount to the change log and to Firebase under its own
		// event; tickets are reported only for bundles and only when there are any.
		switch (iapType)
		{
			case IAP_TYPE.BUNDLE_PACK:
				ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_BUNDLE_PACKS, modelReward.whisk, productIAP, string.Empty);
				MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_BUNDLE_PACKS, productIAP, null, modelReward.whisk);
				if (modelReward.tickets > 0)
				{
					MyFirebaseTracking.TicketChange(EVENT_TICKET.BUY_BUNDLE_PACKS, null, null, modelReward.tickets);
				}
				break;
			case IAP_TYPE.SUBSCRIPTION_PACK:
				ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_SUBSCRIPTION_PACKS, modelReward.whisk, productIAP, string.Empty);
				MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_SUBSCRIPTION_PACKS, productIAP, null, modelReward.whisk);
				break;
			case IAP_TYPE.WHISKS_PACK:
				ChangeLogHelper.AddChangeLog(EVENT_NAME.BUY_WHISKS_PACKS, modelReward.whisk, productIAP, string.Empty);
				MyFirebaseTracking.WhiskChange(EVENT_NAME.BUY_WHISKS_PACKS, productIAP, null, modelReward.whisk);
				break;
		}
	}
	/// <summary>
	/// Shared ending of a successful pack grant: it sets infinite hearts through TimerHeart and
	/// adds one IAP achievement point, refreshing the achievement screen when it exists.
	/// </summary>
	void OnBuySuccess(bool isStarterPack = false)
	{
		TimerHeart.OnSetInfiniteHeart(isStarterPack);
		AchievementControl.AddScoreAchiment(AchievementType.Type20, 1, false);
		if (AchievementControl.intance)
		{
			AchievementControl.intance.OnUpdateAchievement(AchievementType.Type20);
		}
	}

    /// <summary>
    /// Grants the starter pack's coins and gems again, once, guarded by the RestoreSP key, and
    /// marks the starter pack bought; any other name does nothing.
    /// </summary>
    public void RestoreAddCoinGem(string name)
    {
        switch (name)
        {
            
            case productStarterPack:
                if (!PlayerPrefs.HasKey("RestoreSP"))
                {
                    GameConstan.AddCoin(GameSetting.iapCoinStarterPack, true);
                    GameConstan.AddGem(GameSetting.iapGemStarterPack, true);
                    DataSyncUtils.SetInt("is_buy_starter_pack", 1);
                    DataSyncUtils.SetInt("RestoreSP", 1);

                    SoundManager.instance.Sound_BuyIAP();
                    // Deactivates the GameObject this component is attached to.
                    this.gameObject.SetActive(false);
                }
                break;
        }
    }

   
    #endregion

    /// <summary>
    /// Runs on every copy, before OnEnable removes duplicates. It sets the fake store to standard
    /// user mode and works out which Android store is selected; those two flags later decide
    /// whether receipts are validated locally.
    /// </summary>
    public void Awake()
    {
        var standardPurchasingModule = StandardPurchasingModule.Instance();
        standardPurchasingModule.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
        var builder = ConfigurationBuilder.Instance(standardPurchasingModule);


        // Both flags need Android, so on Apple platforms and in the editor both stay false.
        m_IsGooglePlayStoreSelected = Application.platform == RuntimePlatform.Android && standardPurchasingModule.appStore == AppStore.GooglePlay;
        m_IsUnityChannelSelected = Application.platform == RuntimePlatform.Android && standardPurchasingModule.appStore == AppStore.XiaomiMiPay;
        // If we have selected to receive purchase receipts through fetching them after purchases,
        // then set that option here. See:
        // https://docs.unity3d.com/ScriptReference/Purchasing.UnityChannelConfiguration-fetchReceiptPayloadOnPurchase.html
        builder.Configure<IUnityChannelConfiguration>().fetchReceiptPayloadOnPurchase = m_FetchReceiptPayloadOnPurchase;

		// Use the product catalog
		var catalog = ProductCatalog.LoadDefaultCatalog();
		// Add products from the catalog
		foreach (var item in catalog.allProducts)
		{
			// Catalog products that list store-specific IDs are registered with a map of ID per
			// store; the rest use their catalog ID for every store.
			if (item.allStoreIDs.Count > 0)
			{
				var ids = new IDs();
				foreach (var storeID in item.allStoreIDs)
				{
					ids.Add(storeID.id, storeID.store);
				}
				builder.AddProduct(item.id, item.type, ids);
			}
			else
			{
				builder.AddProduct(item.id, item.type);
			}
		}
		Action initializeUnityIap = delegate
		{
			UnityPurchasing.Initialize(this, builder);
		};
    }

    /// <summary>
    /// Reads the Apple app receipt from a new configuration builder, decodes it from Base64,
    /// validates it with AppleValidator and logs each in-app purchase with its purchase, expiry and
    /// cancellation dates. An empty receipt does nothing; nothing is returned or stored, so its
    /// only effect is logging.
    /// </summary>
    public void CheckIfSubscriptionIsActive()
	{
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		var appleConfig = builder.Configure<IAppleConfiguration>();
		if(!String.IsNullOrEmpty(appleConfig.appReceipt))
		{
			Debug.Log(appleConfig.appReceipt);
			// get receipt
			byte[] receiptBytes = Convert.FromBase64String(appleConfig.appReceipt);

			// validate
			AppleReceipt receipt = new AppleValidator(AppleTangle.Data()).Validate(receiptBytes);

			// iterate all items
			foreach (AppleInAppPurchaseReceipt item in receipt.inAppPurchaseReceipts)
			{
				Debug.Log("PRODUCTID: " + item.productID);
				Debug.Log("PURCHASE DATE: " + item.purchaseDate);
				Debug.Log("EXPIRATION DATE: " + item.subscriptionExpirationDate);
				Debug.Log("CANCELDATE DATE: " + item.cancellationDate);
			}
		}
	}

	/// <summary>
	/// iOS Specific.
	/// This is called as part of Apple's 'Ask to buy' functionality,
	/// when a purchase is requested by a minor and referred to a parent
	/// for approval.
	/// 
	/// When the purchase is approved or rejected, the normal purchase events
	/// will fire.
	/// </summary>
	/// <param name="item">Item.</param>
	private void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }

    /// <summary>
    /// Adds to the running spend total stored under Money and reclassifies the customer. Example: a
    /// stored 10 plus 5 stores 15, which GetTypeCustomer puts in the middle band.
    /// </summary>
    public void SetMoney(float money)
    {
        DataSyncUtils.SetFloat("Money", PlayerPrefsX.GetFloat("Money", 0) + money);
        GetTypeCustomer();
    }

    /// <summary>
    /// Bands the spend total: below 1 stores "Eerf", below 32 stores "Resahcrup" followed by the
    /// total, and 32 or more stores "Nrocinu" followed by the total; for example, 15 gives
    /// "Resahcrup 15" and 40 gives "Nrocinu 40". The stored type and the raw total are then sent as
    /// OneSignal tags, and the type as a Firebase user property.
    /// </summary>
    public void GetTypeCustomer()
    {
        var number = PlayerPrefsX.GetFloat("Money", 0);
        if (number < 1f)
        {
            DataSyncUtils.SetString("TypeCustomer", "Eerf");
        }
        else if (number < 32f)
        {	
            DataSyncUtils.SetString("TypeCustomer", "Resahcrup " + number);
            // The first time the middle band is reached an event is logged; the LogTypeUser key
            // keeps it from being logged again.
            if(!PlayerPrefs.HasKey("LogTypeUser"))
            {
                DataSyncUtils.SetInt("LogTypeUser", 1);
                GameSetting.LogEvent("Resahcrup", 1);
            }
        }
        else
        {	
            DataSyncUtils.SetString("TypeCustomer", "Nrocinu " + number);
        }

        // Reads back the value just written through DataSyncUtils, so the tags and the user
        // property carry the new band.
        var userType = PlayerPrefs.GetString("TypeCustomer");
        OneSignal.SendTag("USER_TYPE", userType);
        OneSignal.SendTag("MONEY", number.ToString());

        MyFirebase.getInstance().SetUserProperty("USER_TYPE", userType);
    }

    public static Dictionary<string, string> Currencies = new Dictionary<string, string>()
    {
        {"AED", "د.إ.\u200F"},
        {"AFN", "؋ "},
        {"ALL", "Lek"},
        {"AMD", "դր."},
        {"ARS", "$"},
        {"AUD", "$"},
        {"AZN", "man."},
        {"BAM", "KM"},
        {"BDT", "৳"},
        {"BGN", "лв."},
        {"BHD", "د.ب.\u200F "},
        {"BND", "$"},
        {"BOB", "$b"},
        {"BRL", "R$"},
        {"BYR", "р."},
        {"BZD", "BZ$"},
        {"CAD", "$"},
        {"CHF", "fr."},
        {"CLP", "$"},
        {"CNY", "¥"},
        {"COP", "$"},
        {"CRC", "₡"},
        {"CSD", "Din."},
        {"CZK", "Kč"},
        {"DKK", "kr."},
        {"DOP", "RD$"},
        {"DZD", "DZD"},
        {"EEK", "kr"},
        {"EGP", "ج.م.\u200F "},
        {"ETB", "ETB"},
        {"EUR", "€"},
        {"GBP", "£"},
        {"GEL", "Lari"},
        {"GTQ", "Q"},
        {"HKD", "HK$"},
        {"HNL", "L."},
        {"HRK", "kn"},
        {"HUF", "Ft"},
        {"IDR", "Rp"},
        {"ILS", "₪"},
        {"INR", "₹"},
        {"IQD", "د.ع.\u200F "},
        {"IRR", "ريال "},
        {"ISK", "kr."},
        {"JMD", "J$"},
        {"JOD", "د.ا.\u200F "},
        {"JPY", "¥"},
        {"KES", "S"},
        {"KGS", "сом"},
        {"KHR", "៛"},
        {"KRW", "₩"},
        {"KWD", "د.ك.\u200F "},
        {"KZT", "Т"},
        {"LAK", "₭"},
        {"LBP", "ل.ل.\u200F "},
        {"LKR", "රු."},
        {"LTL", "Lt"},
        {"LVL", "Ls"},
        {"LYD", "د.ل.\u200F "},
        {"MAD", "د.م.\u200F "},
        {"MKD", "ден."},
        {"MNT", "₮"},
        {"MOP", "MOP"},
        {"MVR", "ރ."},
        {"MXN", "$"},
        {"MYR", "RM"},
        {"NIO", "N"},
        {"NOK", "kr"},
        {"NPR", "रु"},
        {"NZD", "$"},
        {"OMR", "ر.ع.\u200F "},
        {"PAB", "B/."},
        {"PEN", "S/."},
        {"PHP", "PhP"},
        {"PKR", "Rs"},
        {"PLN", "zł"},
        {"PYG", "Gs"},
        {"QAR", "ر.ق.\u200F "},
        {"RON", "lei"},
        {"RSD", "Din."},
        {"RUB", "р."},
        {"RWF", "RWF"},
        {"SAR", "ر.س.\u200F "},
        {"SEK", "kr"},
        {"SGD", "$"},
        {"SYP", "ل.س.\u200F "},
        {"THB", "฿"},
        {"TJS", "т.р."},
        {"TMT", "m."},
        {"TND", "د.ت.\u200F "},
        {"TRY", "TL"},
        {"TTD", "TT$"},
        {"TWD", "NT$"},
        {"UAH", "₴"},
        {"USD", "$"},
        {"UYU", "$U"},
        {"UZS", "so'm"},
        {"VEF", "Bs. F."},
        {"VND", "₫"},
        {"XOF", "XOF"},
        {"YER", "ر.ي.\u200F "},
        {"ZAR", "R"},
        {"ZWL", "Z$"}
    };

    /// <summary>
    /// Returns the symbol for a listed code, otherwise the code itself; for example, "EUR" gives
    /// "€" and an unlisted "CHW" gives "CHW". The lookup is case-sensitive, so "usd" comes back
    /// unchanged.
    /// </summary>
    public static string GetCurrencySymbol(string code)
    {
        if (Currencies.ContainsKey(code)) return Currencies[code];
        return code;
    }
}

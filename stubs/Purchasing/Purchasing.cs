// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing service that initialises at once with the products
// configured in the builder (each on sale at $0.99 USD, no receipt) and declines every purchase as unpaid, so it
// never grants anything. The store extensions do nothing (restore finds nothing), no product catalog ships, the
// store is not Google Play, and subscriptions report "not subscribed". Tests may build a Product and a
// PurchaseEventArgs to hand to a listener's ProcessPurchase.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, Subscription }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }
    public enum Result { True, False }
    public enum AppStore { NotSpecified, GooglePlay, XiaomiMiPay }
    public enum FakeStoreUIMode { StandardUser }
    public enum AppleStorePromotionVisibility { Show }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, ProductType type) { this.id = storeSpecificId = id; this.type = type; }
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
    }
    public class ProductMetadata
    {
        public decimal localizedPrice => 0.99m;
        public string isoCurrencyCode => "USD";
        public string localizedTitle => "";
    }
    public class Product
    {
        /// <summary>A product on sale at $0.99; tests may give it a receipt.</summary>
        public Product(string id, ProductType type, string receipt = null) { definition = new ProductDefinition(id, type); this.receipt = receipt; }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        /// <summary>
        /// Every product reports availableToPurchase true in this stub, whatever its id, where
        /// Unity IAP sets it from the store's answer.
        /// </summary>
        public bool availableToPurchase => true;
        public string receipt { get; }
        public string transactionID => null;
    }
    public class ProductCollection
    {
        internal ProductCollection(Product[] all) { this.all = all; }
        public Product[] all { get; }
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }
    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }
    public interface IStoreController { ProductCollection products { get; } void InitiatePurchase(Product product); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
        void RegisterPurchaseDeferredListener(Action<Product> callback);
        Dictionary<string, string> GetIntroductoryPriceDictionary();
        void SetStorePromotionVisibility(Product product, AppleStorePromotionVisibility visible);
    }
    public interface IGooglePlayStoreExtensions : IStoreExtension { }
    public interface IMoolahExtension : IStoreExtension { }
    public interface ISamsungAppsExtensions : IStoreExtension { }
    public interface IMicrosoftExtensions : IStoreExtension { }
    public interface IUnityChannelExtensions : IStoreExtension { }
    public interface ITransactionHistoryExtensions : IStoreExtension { }
    public interface IStoreConfiguration { }
    public interface IUnityChannelConfiguration : IStoreConfiguration { bool fetchReceiptPayloadOnPurchase { get; set; } }
    public interface IAppleConfiguration : IStoreConfiguration { string appReceipt { get; } }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
        public FakeStoreUIMode useFakeStoreUIMode { get; set; }
        public AppStore appStore => AppStore.NotSpecified;
    }

    /// <summary>Store-specific ids are not used: a product's storeSpecificId is its id.</summary>
    public class IDs { public void Add(string id, params string[] stores) { } }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();
        readonly Configuration configuration = new Configuration();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (!products.Any(p => p.definition.id == id)) products.Add(new Product(id, type));
            return this;
        }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) => AddProduct(id, type);
        /// <summary>
        /// Both configuration interfaces get one shared object in this stub; nothing reads
        /// fetchReceiptPayloadOnPurchase, and appReceipt is always null.
        /// </summary>
        public T Configure<T>() where T : IStoreConfiguration => (T)(object)configuration;

        class Configuration : IUnityChannelConfiguration, IAppleConfiguration
        {
            public bool fetchReceiptPayloadOnPurchase { get; set; }
            public string appReceipt => null;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// OnInitialized runs before Initialize returns, so whatever the listener sets there is
        /// already set when the call returns; Unity IAP answers later, and can raise
        /// OnInitializeFailed, which this stub never does.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products.ToArray());
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions, IGooglePlayStoreExtensions, IMoolahExtension,
            ISamsungAppsExtensions, IMicrosoftExtensions, IUnityChannelExtensions, ITransactionHistoryExtensions
        {
            readonly IStoreListener listener;
            public Store(IStoreListener listener, Product[] products) { this.listener = listener; this.products = new ProductCollection(products); }
            public ProductCollection products { get; }
            public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
            /// <summary>
            /// The callback gets false, which Unity IAP uses to report a failed restore rather than
            /// one that found nothing.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) => callback?.Invoke(false);
            public void RegisterPurchaseDeferredListener(Action<Product> callback) { }
            public Dictionary<string, string> GetIntroductoryPriceDictionary() => new Dictionary<string, string>();
            public void SetStorePromotionVisibility(Product product, AppleStorePromotionVisibility visible) { }
        }
    }

    /// <summary>No catalog ships with the stand-in: the default catalog is empty.</summary>
    public class ProductCatalog
    {
        public static ProductCatalog LoadDefaultCatalog() => new ProductCatalog();
        public List<ProductCatalogItem> allProducts { get; } = new List<ProductCatalogItem>();
    }
    public class ProductCatalogItem { public string id; public ProductType type; public List<StoreID> allStoreIDs = new List<StoreID>(); }
    public class StoreID { public string store, id; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class AmazonApps { public const string Name = "AmazonAppStore"; }
    public static class MacAppStore { public const string Name = "MacAppStore"; }

    /// <summary>Receipts as JSON (JsonUtility fills their fields).</summary>
    public class UnifiedReceipt { public string Payload; }
    public class UnityChannelPurchaseReceipt { public string storeSpecificId, transactionId, orderQueryToken; }

    public static class MiniJson
    {
        /// <summary>JSON as Dictionary&lt;string, object&gt;, List&lt;object&gt; and plain values; null when not JSON.</summary>
        public static object JsonDecode(string json)
        {
            if (string.IsNullOrEmpty(json)) return null;
            try { return Plain(JToken.Parse(json)); }
            catch (JsonException) { return null; }
        }
        /// <summary>
        /// A string shaped like an ISO date comes back as a DateTime, because JToken.Parse reads
        /// dates by default, where MiniJson keeps the string; whole numbers come back as long.
        /// </summary>
        static object Plain(JToken t) => t is JObject o ? o.Properties().ToDictionary(p => p.Name, p => Plain(p.Value))
            : t is JArray a ? a.Select(Plain).ToList() : (t as JValue)?.Value;
    }

    /// <summary>The stand-in reads no receipt: every subscription reports not subscribed.</summary>
    public class SubscriptionManager
    {
        public SubscriptionManager(Product product, string introJson) { }
        public SubscriptionInfo getSubscriptionInfo() => new SubscriptionInfo();
    }
    public class SubscriptionInfo
    {
        internal SubscriptionInfo() { }
        public DateTime getPurchaseDate() => default;
        public Result isSubscribed() => Result.False;
        public Result isExpired() => Result.True;
        public Result isCancelled() => Result.False;
        public Result isFreeTrial() => Result.False;
        public TimeSpan getRemainingTime() => TimeSpan.Zero;
    }
}

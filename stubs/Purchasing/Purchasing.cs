// Stand-in for the billing service (UnityEngine.Purchasing, UnityEngine.Purchasing.Security): no
// store is reached. It offers the products it is given and answers every purchase unpaid; only a
// test's own call to StandInStore.PayNextPurchase makes the next one paid, with a receipt that the
// validator then accepts, as it accepts no receipt this store did not issue.
using UnityEngine.Purchasing.Security;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, PaymentDeclined, Unknown }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = storeSpecificId = id; this.type = type; }
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
        public override bool Equals(object obj) => obj is ProductDefinition d && d.id == id;
        public override int GetHashCode() => id.GetHashCode();
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }
        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true here; in Unity IAP it depends on what the store returned for the product.
        /// </summary>
        public bool availableToPurchase => true;
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public HashSet<ProductDefinition> products { get; } = new HashSet<ProductDefinition>();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StandInStore(listener);
            store.products.all.AddRange(builder.products.Select(d => new Product(d)));
            // Here OnInitialized runs before Initialize returns and OnInitializeFailed never runs;
            // Unity IAP calls one of them later, once the store answers.
            listener.OnInitialized(store, store);
        }
    }

    public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        static bool payNext;
        internal static readonly Dictionary<string, string> issued = new Dictionary<string, string>();
        readonly IStoreListener listener;

        internal StandInStore(IStoreListener listener) { this.listener = listener; }

        /// <summary>For tests only: the next purchase is paid.</summary>
        public static void PayNextPurchase() => payNext = true;

        public ProductCollection products { get; } = new ProductCollection();

        public void InitiatePurchase(Product product)
        {
            Console.WriteLine("Store: purchase of " + product.definition.id + (payNext ? " paid" : " not paid"));
            if (!payNext)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            payNext = false;
            // A bare token, not the JSON receipt that Unity IAP gives.
            product.receipt = "stand-in:" + Guid.NewGuid();
            issued[product.receipt] = product.definition.id;
            // The returned value is ignored, so Pending holds nothing back here, while Unity IAP
            // keeps such a purchase pending until it is confirmed.
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
        /// <summary>
        /// Always true at once with nothing restored; Unity IAP asks the store and replays restored
        /// purchases through ProcessPurchase.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback) => callback(true);
    }
}

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    public class IAPSecurityException : Exception { }

    class Receipt : IPurchaseReceipt
    {
        public string productID { get; set; }
        public DateTime purchaseDate { get; set; }
        public string transactionID { get; set; }
    }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

        /// <summary>Accepts only a receipt the stand-in store issued.</summary>
        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            if (unityIAPReceipt == null || !StandInStore.issued.TryGetValue(unityIAPReceipt, out string product)) throw new IAPSecurityException();
            return new IPurchaseReceipt[] { new Receipt { productID = product, purchaseDate = DateTime.UtcNow, transactionID = unityIAPReceipt } };
        }
    }

    /// <summary>The store keys a project generates; the stand-in has none.</summary>
    public static class GooglePlayTangle { public static byte[] Data() => new byte[0]; }
    public static class AppleTangle { public static byte[] Data() => new byte[0]; }
}

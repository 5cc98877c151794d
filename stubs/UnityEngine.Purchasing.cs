// Stand-in for Unity IAP (UnityEngine.Purchasing), the billing service: it holds the products it is
// set up with and answers every purchase unpaid, with OnPurchaseFailed. Nothing is ever paid here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        /// <summary>
        /// Always true here; in Unity IAP it depends on what the store reports for the product.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct) => this.purchasedProduct = purchasedProduct;
        public Product purchasedProduct { get; }
    }

    public class IDs : Dictionary<string, string>
    {
        public void Add(string id, params string[] stores) { foreach (var s in stores) this[s] = id; }
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs = null)
        {
            string storeId = storeIDs != null && storeIDs.TryGetValue(GooglePlay.Name, out var s) ? s : id;
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = storeId, type = type } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        class Store : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }
            public void InitiatePurchase(Product product)
            {
                Debug.Log("Store: " + product.definition.id + " is not paid");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
            /// <summary>
            /// Every extension comes back as null here, IAppleExtensions included, where Unity IAP
            /// hands back the store's own extension object.
            /// </summary>
            public T GetExtension<T>() where T : IStoreExtension => default;
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Debug.Log("Store: products " + string.Join(", ", builder.products.all.Select(p => p.definition.id)));
            var store = new Store { listener = listener, products = builder.products };
            // The listener hears OnInitialized at once, inside Initialize, and never
            // OnInitializeFailed; Unity IAP answers later, after the store replies, and can fail.
            listener.OnInitialized(store, store);
        }
    }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IStoreExtension { }
}

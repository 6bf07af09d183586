// Stand-in for Unity IAP: no store is reached. The store (Stores.Store) answers every purchase
// unpaid through OnPurchaseFailed; only a test may switch it to approve. Only called members.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, PaymentDeclined, UserCancelled, Unknown }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string[]> ids = new Dictionary<string, string[]>();
        public void Add(string id, params string[] stores) { ids[id] = stores; }
        public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // The product type and the store IDs are dropped, so a Product here carries only its
            // id. Unity keeps both in the product's definition.
            products.Add(new Product { definition = new ProductDefinition { id = id } });
            return this;
        }
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IStoreController { void InitiatePurchase(string productId); }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Stores.Store(listener, builder.products);
            // OnInitialized runs before Initialize returns, with the Store as both controller and
            // extension provider. Unity reports initialization asynchronously, after Initialize
            // has returned.
            listener.OnInitialized(store, store);
        }
    }
}

namespace Stores
{
    using UnityEngine;
    using UnityEngine.Purchasing;

    public class Store : IStoreController, IExtensionProvider
    {
        /// <summary>False: every purchase is answered unpaid. Only the tests may set it.</summary>
        internal static bool approves;
        readonly IStoreListener listener;
        readonly List<Product> products;

        internal Store(IStoreListener listener, List<Product> products) { this.listener = listener; this.products = products; }

        public void InitiatePurchase(string productId)
        {
            Product product = products.Find(p => p.definition.id == productId);
            if (product != null && approves)
            {
                // The PurchaseProcessingResult is ignored. In Unity, Pending keeps the transaction
                // open until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                return;
            }
            Debug.Log("Purchase of " + productId + " not paid");
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        public T GetExtension<T>() where T : IStoreExtension { return default(T); }
    }
}

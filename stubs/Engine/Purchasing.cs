// Stand-in for Unity IAP (UnityEngine.Purchasing, .Extension): a billing stand-in that answers
// unpaid. Initialize hands the builder's products to the listener on the next frame; a purchase
// fails (PaymentDeclined) on the next frame and nothing is bought. Stand-in only:
// UnityPurchasing.StandInPaidForTests (default false), set only by a test's own call, makes a
// purchase go to ProcessPurchase instead, with a receipt {"Store":"StandIn","TransactionID":..,"Payload":""}.
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }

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

    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        internal ProductDefinition(string id) { this.id = storeSpecificId = id; }
    }

    public class ProductMetadata
    {
        /// <summary>
        /// Fixed at "-" in this stub, where Unity IAP fills in the price text that the store
        /// reports.
        /// </summary>
        public string localizedPriceString { get; } = "-";
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true in this stub, unlike Unity IAP, where the store decides whether a product
        /// can be bought.
        /// </summary>
        public bool availableToPurchase { get; } = true;
        public string receipt { get; internal set; }
        public ProductMetadata metadata { get; } = new ProductMetadata();

        internal Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class ProductCollection
    {
        public Product[] all { get; }
        internal ProductCollection(Product[] all) { this.all = all; }
        public Product WithID(string id) { return Array.Find(all, p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// The product type is ignored in this stub, while Unity IAP keeps it in the product
        /// definition.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Stand-in only, for a test's own call: purchases succeed instead of being declined.</summary>
        public static bool StandInPaidForTests;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products.ConvertAll(d => new Product(d)).ToArray());
            NextFrame(() => listener.OnInitialized(store, store));
        }

        /// <summary>Runs the action once, in the next frame's EngineLoop.BeforeUpdate.</summary>
        static void NextFrame(Action action)
        {
            Action once = null;
            once = () => { EngineLoop.BeforeUpdate -= once; action(); };
            EngineLoop.BeforeUpdate += once;
        }

        class Store : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }

            public Store(IStoreListener listener, Product[] all)
            {
                this.listener = listener;
                products = new ProductCollection(all);
            }

            public void InitiatePurchase(Product product)
            {
                if (!StandInPaidForTests)
                {
                    NextFrame(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
                    return;
                }
                product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"\"}";
                // The value ProcessPurchase returns is ignored here, while in Unity IAP a Pending
                // result leaves the purchase open until it is confirmed.
                NextFrame(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
            }
        }
    }
}

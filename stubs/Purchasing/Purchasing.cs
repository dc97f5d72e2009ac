// Stand-in for Unity IAP (UnityEngine.Purchasing): the members the game's InAppPurchaseManager
// calls, over a billing stand-in. The products are the ones the game's ConfigurationBuilder lists;
// no store is reachable here, so there is no store catalogue (prices are empty) and every purchase
// answers failed (unpaid), unless a test's own call to BillingStandIn.AnswerNextPurchasePaid made
// the next purchase of that product answer paid.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    public interface IPurchasingModule
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public class ProductDefinition
    {
        public string id { get; private set; }

        internal ProductDefinition(string id)
        {
            this.id = id;
        }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; private set; }

        public ProductMetadata(string localizedPriceString)
        {
            this.localizedPriceString = localizedPriceString;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }

        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }
    }

    public class ProductCollection
    {
        private readonly List<Product> m_products;

        internal ProductCollection(List<Product> products)
        {
            m_products = products;
        }

        public Product WithID(string id)
        {
            return m_products.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule s_instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return s_instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>Lists the product once; its type is not kept, nothing here depends on it.</summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (!Definitions.Any(p => p.id == id))
            {
                Definitions.Add(new ProductDefinition(id));
            }
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Answers at once: the products are those the builder lists, each with an empty price
        /// (there is no store catalogue here); none at all answers NoProductsAvailable.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.Definitions.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            List<Product> products = builder.Definitions.Select(d => new Product(d, new ProductMetadata(string.Empty))).ToList();
            listener.OnInitialized(new BillingStandIn.StoreController(listener, new ProductCollection(products)), new BillingStandIn.ExtensionProvider());
        }
    }

    /// <summary>
    /// Not a Unity IAP name: the billing side of the stand-in. A purchase answers paid only when a
    /// test called AnswerNextPurchasePaid for that product beforehand; the consent is used up by
    /// that purchase.
    /// </summary>
    public static class BillingStandIn
    {
        private static readonly List<string> s_paidConsents = new List<string>();

        public static void AnswerNextPurchasePaid(string productId)
        {
            s_paidConsents.Add(productId);
        }

        public static void Reset()
        {
            s_paidConsents.Clear();
        }

        internal class ExtensionProvider : IExtensionProvider
        {
        }

        internal class StoreController : IStoreController
        {
            private readonly IStoreListener m_listener;

            public ProductCollection products { get; private set; }

            public StoreController(IStoreListener listener, ProductCollection products)
            {
                m_listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(Product product)
            {
                if (product == null || products.WithID(product.definition.id) != product)
                {
                    m_listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                if (!s_paidConsents.Remove(product.definition.id))
                {
                    m_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                m_listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }
    }
}

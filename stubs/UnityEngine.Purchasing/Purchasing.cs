// Stand-in for Unity IAP, the store that talks to Google Play and App Store billing. There is no
// real store: initialising finds the products that were added, and every purchase answers
// unpaid (OnPurchaseFailed); ProcessPurchase is never called from here.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { }
	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IExtensionProvider
	{
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public class ProductDefinition
	{
		public string id, storeSpecificId;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;

		public Product(string id)
		{
			definition = new ProductDefinition { id = id, storeSpecificId = id };
		}
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) => all.Find(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;

		public PurchaseEventArgs(Product product)
		{
			purchasedProduct = product;
		}
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

		public void AddProduct(string id, ProductType type) => products.all.Add(new Product(id));
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// OnInitialized is called at once, before Initialize returns; in Unity IAP initialisation
		/// finishes later and may end in OnInitializeFailed.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, builder.products);
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider
		{
			readonly IStoreListener listener;

			public Store(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				this.products = products;
			}

			public ProductCollection products { get; }

			/// <summary>
			/// Every purchase fails with PaymentDeclined, whereas Unity IAP opens the store's
			/// purchase flow, which can reach ProcessPurchase.
			/// </summary>
			public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
	}
}

//Stand-in for the store's billing service: it hands back the products asked for, declines every payment (unpaid) and restores nothing
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {

	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public interface IStoreListener {
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args);
		void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IExtensionProvider {
		T GetExtension<T> ();
	}

	public interface IAppleExtensions {
		void RestoreTransactions (Action<bool> callback);
	}

	public class ProductDefinition {
		public string id;
		public string storeSpecificId;
	}

	public class ProductMetadata {
		public decimal localizedPrice;
		public string isoCurrencyCode = "";
	}

	public class Product {
		public ProductDefinition definition;
		public ProductMetadata metadata = new ProductMetadata ();
		public bool availableToPurchase = true;
		public string receipt = "";

		public Product (string id){
			definition = new ProductDefinition { id = id, storeSpecificId = id };
		}
	}

	public class ProductCollection {
		public List<Product> all = new List<Product> ();
		public Product WithID (string id){ return all.Find (p => p.definition.id == id); }
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;
		public PurchaseEventArgs (Product product){ purchasedProduct = product; }
	}

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance (){ return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder {
		public ProductCollection products = new ProductCollection ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module){ return new ConfigurationBuilder (); }

		public void AddProduct (string id, ProductType type){
			// The type argument is dropped here; the real builder keeps it in the product's
			// definition.
			products.all.Add (new Product (id));
		}
	}

	public class UnityPurchasing {
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder){
			Store store = new Store { listener = listener, products = builder.products };
			// The listener hears back at once, within this call, while the real
			// UnityPurchasing.Initialize reports asynchronously after the store answers.
			listener.OnInitialized (store, store);
		}
	}

	class Store : IStoreController, IExtensionProvider, IAppleExtensions {
		public IStoreListener listener;
		public ProductCollection products { get; set; }

		public void InitiatePurchase (Product product){
			listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
		}

		public T GetExtension<T> (){ return (T)(object)this; }

		public void RestoreTransactions (Action<bool> callback){ callback (true); }
	}
}

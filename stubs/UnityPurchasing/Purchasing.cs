// Stands in for Unity IAP (UnityEngine.Purchasing), the phone's store. It answers unpaid: there is no store
// on this machine, so its initialization fails (PurchasingUnavailable), unless a test has set AcceptNextPurchase
// (the host's switch, not the store's): then the store initializes and the next purchase goes through
// ProcessPurchase with a Google Play receipt; any purchase after it fails through OnPurchaseFailed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using StandIns;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PurchasingUnavailable }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class IDs : IEnumerable
	{
		public void Add(string id, string store) { }
		IEnumerator IEnumerable.GetEnumerator() => Array.Empty<string>().GetEnumerator();
	}

	public class ProductDefinition
	{
		public string id;
		public string storeSpecificId;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
		public string receipt;
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) => all.Find(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(Extension.StandardPurchasingModule module) => new ConfigurationBuilder();

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// the host's switch: a test's own call makes the next purchase succeed
		public static bool AcceptNextPurchase;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (!AcceptNextPurchase)
			{
				Host.Record("Store: unavailable");
				listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
				return;
			}
			var store = new Store { listener = listener, products = builder.products };
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider
		{
			internal IStoreListener listener;
			public ProductCollection products { get; internal set; }

			public void InitiatePurchase(Product product)
			{
				Host.Record("Store: purchase " + product.definition.id + (AcceptNextPurchase ? " accepted" : " failed (unpaid)"));
				if (!AcceptNextPurchase)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
					return;
				}
				AcceptNextPurchase = false;
				string order = Guid.NewGuid().ToString("N");
				string json = JsonSerializer.Serialize(new Dictionary<string, object> { { "orderId", order }, { "productId", product.definition.id }, { "purchaseState", 0 } });
				string payload = JsonSerializer.Serialize(new Dictionary<string, string> { { "json", json }, { "signature", order } });
				product.receipt = JsonSerializer.Serialize(new Dictionary<string, string> { { "Store", GooglePlay.Name }, { "TransactionID", order }, { "Payload", payload } });
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}

			public T GetExtension<T>() => default;
		}
	}
}

namespace UnityEngine.Purchasing.Extension
{
	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}
}

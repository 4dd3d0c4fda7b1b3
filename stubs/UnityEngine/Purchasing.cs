// Stand-in for the Unity IAP billing service. There is no store here: Initialize answers
// OnInitialized with the configured products, whose metadata carries the product id and no price.
// It takes no payment and makes no purchase succeed. This is not an Apple platform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing {
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IPurchasingModule { }
	public interface IStoreConfiguration { }
	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }
	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}
	public interface IStoreController { ProductCollection products { get; } }
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

	public class AppleAppStore { public const string Name = "AppleAppStore"; }
	public class GooglePlay { public const string Name = "GooglePlay"; }

	public class IDs : IEnumerable<KeyValuePair<string, string>> {
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, string store) { ids[store] = id; }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return ids.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class ProductDefinition {
		public string id { get; internal set; }
		public string storeSpecificId { get; internal set; }
		public ProductType type { get; internal set; }
	}
	public class ProductMetadata {
		public string localizedTitle { get; internal set; } = "";
		public string localizedDescription { get; internal set; } = "";
		public string isoCurrencyCode { get; internal set; } = "";
		public decimal localizedPrice { get; internal set; }
		public string localizedPriceString { get; internal set; } = "";
	}
	public class Product {
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; }
		public bool availableToPurchase { get; internal set; }
	}
	public class ProductCollection {
		internal readonly List<Product> list = new List<Product>();
		public Product[] all { get { return list.ToArray(); } }
		public Product WithID(string id) { return list.FirstOrDefault(p => p.definition.id == id); }
	}
	public class PurchaseEventArgs {
		public Product purchasedProduct { get; internal set; }
	}

	public class StandardPurchasingModule : IPurchasingModule {
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder {
		internal readonly ProductCollection products = new ProductCollection();
		class GooglePlayConfiguration : IGooglePlayConfiguration { public void SetPublicKey(string key) { } }

		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
		/// <summary>
		/// Whatever T asks for, this gives the Google Play configuration, whose SetPublicKey
		/// ignores the key; a T that configuration does not implement throws an
		/// InvalidCastException.
		/// </summary>
		public T Configure<T>() where T : IStoreConfiguration { return (T)(object)new GooglePlayConfiguration(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) {
			string storeId = storeIDs.FirstOrDefault(p => p.Key == GooglePlay.Name).Value ?? id;
			products.list.Add(new Product {
				definition = new ProductDefinition { id = id, storeSpecificId = storeId, type = type },
				metadata = new ProductMetadata { localizedTitle = id, localizedDescription = id },
				availableToPurchase = true,
			});
			return this;
		}
	}

	public static class UnityPurchasing {
		class Store : IStoreController, IExtensionProvider {
			public ProductCollection products { get; set; }
			/// <summary>
			/// Gives null for every extension, so a RestoreTransactions call on the result throws,
			/// while Unity gives a working extension.
			/// </summary>
			public T GetExtension<T>() where T : IStoreExtension { return default(T); }
		}

		// Answers in a later frame, as the real service does.
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			var store = new Store { products = builder.products };
			Action answer = null;
			answer = () => {
				Engine.FrameHooks -= answer;
				listener.OnInitialized(store, store);
			};
			Engine.FrameHooks += answer;
		}
	}
}

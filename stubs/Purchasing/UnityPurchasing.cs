// Stand-in for UnityEngine.Purchasing (Unity IAP): a stand-in store that offers the configured products without prices and answers purchases unpaid unless a test sets it to pay.
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing {
	/// <summary>
	/// Each enum has only the members the scripts use; Unity IAP's have more.
	/// </summary>
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseFailureReason { UserCancelled }

	// The stand-in store. Answers synchronously, inside the caller's call.
	internal static class StandInStore {
		// Only a test sets this: then InitiatePurchase pays and ProcessPurchase gets the product.
		internal static bool IsPaying;
		// The listener and controller of the last UnityPurchasing.Initialize, and the ids asked to buy.
		internal static IStoreListener Listener;
		internal static IStoreController Controller;
		internal static readonly List<string> Purchases = new List<string>();

		static StandInStore(){
			Engine.OnReset(() => {
				IsPaying = false;
				Listener = null;
				Controller = null;
				Purchases.Clear();
			});
		}
	}

	public static class UnityPurchasing {
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder){
			StoreController controller = new StoreController(listener, builder.products);
			StandInStore.Listener = listener;
			StandInStore.Controller = controller;
			Engine.Write("UnityPurchasing.Initialize: " + builder.products.Count + " products");
			// OnInitializeFailed is never called here, while Unity IAP can report a failed
			// initialization.
			listener.OnInitialized(controller, new ExtensionProvider());
		}
	}

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	internal class StoreController : IStoreController {
		private readonly IStoreListener listener;

		public StoreController(IStoreListener listener, List<ProductDefinition> definitions){
			this.listener = listener;
			List<Product> all = new List<Product>();
			foreach(ProductDefinition definition in definitions){
				all.Add(new Product(definition));
			}
			products = new ProductCollection(all);
		}

		public ProductCollection products { get; private set; }

		public void InitiatePurchase(Product product){
			StandInStore.Purchases.Add(product.definition.id);
			if(StandInStore.IsPaying){
				Engine.Write("Store: paid " + product.definition.id);
				product.receipt = "stand-in receipt for " + product.definition.id;
				// The result of ProcessPurchase is ignored here; in Unity IAP it tells the store
				// whether to finish the purchase.
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}else{
				Engine.Write("Store: not paid " + product.definition.id);
				listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
			}
		}
	}

	public class ProductCollection {
		private readonly List<Product> all;

		internal ProductCollection(List<Product> all){
			this.all = all;
		}

		public Product WithID(string id){
			return all.Find(p => p.definition.id == id);
		}
	}

	public class ProductDefinition {
		public ProductDefinition(string id, string storeSpecificId, ProductType type){
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}

		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }
	}

	public class ProductMetadata {
		public string localizedPriceString { get; internal set; } = "";
	}

	public class Product {
		internal Product(ProductDefinition definition){
			this.definition = definition;
		}

		public ProductDefinition definition { get; private set; }
		/// <summary>
		/// True for every product here; in Unity IAP the store decides.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
		public ProductMetadata metadata { get; } = new ProductMetadata();
		public string receipt { get; internal set; }
	}

	public class PurchaseEventArgs {
		internal PurchaseEventArgs(Product purchasedProduct){
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; private set; }
	}
}

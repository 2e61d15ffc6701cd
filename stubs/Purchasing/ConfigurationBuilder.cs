// Stand-in for UnityEngine.Purchasing.ConfigurationBuilder and its store configurations (Unity IAP): keeps the products it is given.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing {
	public class ConfigurationBuilder {
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		private readonly StandardPurchasingModule module;

		private ConfigurationBuilder(StandardPurchasingModule module){
			this.module = module;
		}

		/// <summary>
		/// Casts the first module to StandardPurchasingModule, so any other module throws here, and
		/// the rest are ignored; Unity IAP takes any module.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest){
			return new ConfigurationBuilder((StandardPurchasingModule)first);
		}

		public T Configure<T>() where T : IStoreConfiguration {
			return (T)(object)module;
		}

		// The stand-in store has no store name of its own, so a product's store-specific id is its id.
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs){
			products.Add(new ProductDefinition(id, id, type));
			return this;
		}
	}

	public class StandardPurchasingModule : IPurchasingModule, IMicrosoftConfiguration, IGooglePlayConfiguration {
		public static StandardPurchasingModule Instance(){
			return new StandardPurchasingModule();
		}

		public bool useMockBillingSystem { get; set; }

		/// <summary>
		/// Drops the key in this stub; Unity IAP keeps it for the Google Play store.
		/// </summary>
		public void SetPublicKey(string key){
		}
	}

	public class IDs : IEnumerable<KeyValuePair<string, string>> {
		private readonly Dictionary<string, string> ids = new Dictionary<string, string>();

		public void Add(string id, params string[] stores){
			foreach(string store in stores){
				ids[store] = id;
			}
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator(){
			return ids.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator(){
			return GetEnumerator();
		}
	}

	public class GooglePlay {
		public const string Name = "GooglePlay";
	}

	public class AppleAppStore {
		public const string Name = "AppleAppStore";
	}

	public class MacAppStore {
		public const string Name = "MacAppStore";
	}

	public interface IMicrosoftConfiguration : IStoreConfiguration {
		bool useMockBillingSystem { get; set; }
	}

	public interface IGooglePlayConfiguration : IStoreConfiguration {
		void SetPublicKey(string key);
	}

	public interface IExtensionProvider {
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension {
		void RestoreTransactions(System.Action<bool> callback);
	}

	internal class ExtensionProvider : IExtensionProvider, IAppleExtensions {
		public T GetExtension<T>() where T : IStoreExtension {
			return (T)(object)this;
		}

		// No purchases to restore here.
		public void RestoreTransactions(System.Action<bool> callback){
			Engine.Write("Store: RestoreTransactions, nothing to restore");
			callback(false);
		}
	}
}

namespace UnityEngine.Purchasing.Extension {
	public interface IPurchasingModule {
	}

	public interface IStoreConfiguration {
	}

	public interface IStoreExtension {
	}
}

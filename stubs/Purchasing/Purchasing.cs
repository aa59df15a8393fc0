// Stand-in for Unity IAP (UnityEngine.Purchasing): the store never pays by itself; only a test's own call on
// StoreStandIn completes or fails a purchase.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}
	public interface IStoreController { void InitiatePurchase(string productId); }
	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { }
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
	public interface IStoreConfiguration { }
	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }

	public class ProductDefinition { public string id; public ProductType type; }
	/// <summary>
	/// The currency is fixed to USD for every product, where Unity IAP takes it from the store.
	/// </summary>
	public class ProductMetadata { public string isoCurrencyCode = "USD"; }
	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata = new ProductMetadata();
		public string receipt;
	}
	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
	}

	public class StandardPurchasingModule
	{
		public bool useMockBillingSystem;
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder : IGooglePlayConfiguration
	{
		internal List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public T Configure<T>() where T : IStoreConfiguration { return (T)(object)this; }
		public void SetPublicKey(string key) { }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(new ProductDefinition { id = id, type = type }); return this; }
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StoreStandIn.listener = listener;
			StoreStandIn.products = builder.products;
			// Never calls OnInitializeFailed and hands OnInitialized new StoreStandIn objects
			// through a PlayerLoop ticker; Unity IAP contacts the store and can report failure.
			PlayerLoop.AddTicker(() => { listener.OnInitialized(new StoreStandIn(), new StoreStandIn()); return false; });
		}
	}

	/// <summary>The store: purchases asked for are only recorded; a test's own call completes or fails one.</summary>
	public class StoreStandIn : IStoreController, IExtensionProvider, IAppleExtensions
	{
		internal static IStoreListener listener;
		internal static List<ProductDefinition> products = new List<ProductDefinition>();
		public static List<string> Requested = new List<string>();
		static int receipts;

		/// <summary>
		/// Only records the id; in Unity IAP this opens the store's purchase flow, which ends in
		/// ProcessPurchase or OnPurchaseFailed.
		/// </summary>
		public void InitiatePurchase(string productId) { Requested.Add(productId); }
		public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

		static Product Find(string id)
		{
			ProductDefinition d = products.First(p => p.id == id);
			return new Product { definition = d, receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + (++receipts) + "\",\"Payload\":\"receipt-" + receipts + "\"}" };
		}
		public static PurchaseProcessingResult CompletePurchase(string productId) { return listener.ProcessPurchase(new PurchaseEventArgs(Find(productId))); }
		public static void FailPurchase(string productId, PurchaseFailureReason reason) { listener.OnPurchaseFailed(Find(productId), reason); }
	}
}

namespace UnityEngine.Purchasing.Security
{
	// named by Purchaser.cs in a using line only
	public class CrossPlatformValidator { }
}

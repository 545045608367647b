// Stand-in for Prime31's Google billing plug-in. Billing is not rebuilt and answers unpaid: the
// inventory holds no purchases and no sku details, and a purchase fails. Only a test's own call to
// a GoogleIABManager raise method brings a purchase success or sku details.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public string type;
		public string originalJson;
		public string signature;
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public string price;
		public string priceCurrencyCode;
	}

	public static class GoogleIAB
	{
		public static void init(string publicKey)
		{
			GoogleIABManager.billingSupported();
		}

		public static void queryInventory(string[] skus)
		{
			GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
		}

		public static void purchaseProduct(string sku)
		{
			GoogleIABManager.purchaseFailed("not paid: " + sku, 1);
		}

		public static void consumeProduct(string sku)
		{
			Debug.Log("GoogleIAB.consumeProduct: " + sku);
		}

		public static void consumeProducts(string[] skus)
		{
			Debug.Log("GoogleIAB.consumeProducts: " + string.Join(",", skus));
		}
	}

	/// <summary>
	/// The store's events, and a method to raise each that the store's side raises.
	/// </summary>
	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		public static void billingSupported()
		{
			if (billingSupportedEvent != null)
				billingSupportedEvent();
		}

		public static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent(purchases, skus);
		}

		public static void purchaseSucceeded(GooglePurchase purchase)
		{
			if (purchaseSucceededEvent != null)
				purchaseSucceededEvent(purchase);
		}

		public static void purchaseFailed(string error, int response)
		{
			if (purchaseFailedEvent != null)
				purchaseFailedEvent(error, response);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj is IEnumerable ? string.Join(", ", ((IEnumerable)obj).Cast<object>()) : obj);
		}
	}
}

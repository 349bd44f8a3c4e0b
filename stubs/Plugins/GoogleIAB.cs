// Stand-in for the Prime31 Google in-app billing plug-in: it answers unpaid, no purchase ever succeeds.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId { get; set; }

		public override string ToString()
		{
			return "GooglePurchase productId: " + productId;
		}
	}

	public class GoogleSkuInfo
	{
	}

	public static class GoogleIAB
	{
		public static void init(string publicKey)
		{
			Debug.Log("GoogleIAB init");
		}

		public static void queryInventory(string[] skus)
		{
			Debug.Log("GoogleIAB queryInventory " + string.Join(", ", skus ?? new string[0]));
			GoogleIABManager.InventoryQueried(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
		}

		public static void purchaseProduct(string sku)
		{
			Debug.Log("GoogleIAB purchaseProduct " + sku + ": not paid");
		}
	}

	// Nothing here raises the purchase events; a test that needs a paid purchase raises purchaseSucceededEvent itself.
	public static class GoogleIABManager
	{
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
#pragma warning disable 67
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
#pragma warning restore 67

		internal static void InventoryQueried(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent(purchases, skus);
		}
	}

	public static class Utils
	{
		// Prints the object, or each item of a list.
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string) {
				Debug.Log(obj);
				return;
			}
			foreach (object item in items)
				Debug.Log(item);
		}
	}
}

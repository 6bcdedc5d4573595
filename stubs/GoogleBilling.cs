// Stand-in for the Google billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo), written from InAppPurchaseManager's calls. Billing is not rebuilt: this answers
// unpaid, so a purchase fails with an error. Only a test's own call may make it pay (paying), and the
// store's listing comes from the test too (inventory); it is empty otherwise.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void Purchased (GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent (p); }
	internal static void PurchaseFailed (string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent (error, response); }
	internal static void Inventory (List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent (p, s); }
	internal static void Consumed (GooglePurchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent (p); }
	internal static void ConsumeFailed (string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent (error); }
}

public static class GoogleIAB
{
	static List<string> owned = new List<string> ();
	/// <summary>Set only by a test's own call: then a purchase is paid.</summary>
	public static bool paying;
	/// <summary>What the store lists; a test fills it.</summary>
	public static List<GoogleSkuInfo> inventory = new List<GoogleSkuInfo> ();
	/// <summary>What was asked of billing, in order.</summary>
	public static List<string> calls = new List<string> ();

	static void Ask (string call)
	{
		calls.Add (call);
		Debug.Log ("Billing: " + call);
	}

	public static void init (string publicKey) { Ask ("init"); }

	public static void queryInventory (string[] skus)
	{
		Ask ("queryInventory");
		GoogleIABManager.Inventory (owned.Select (s => new GooglePurchase { productId = s }).ToList (), inventory.Where (i => skus.Contains (i.productId)).ToList ());
	}

	public static void purchaseProduct (string sku)
	{
		Ask ("purchaseProduct " + sku);
		if (!paying) {
			GoogleIABManager.PurchaseFailed ("Purchase not paid", 1);
			return;
		}
		owned.Add (sku);
		GoogleIABManager.Purchased (new GooglePurchase { productId = sku });
	}

	public static void consumeProduct (string sku)
	{
		Ask ("consumeProduct " + sku);
		if (owned.Remove (sku)) {
			GoogleIABManager.Consumed (new GooglePurchase { productId = sku });
		} else {
			GoogleIABManager.ConsumeFailed ("Item not owned: " + sku);
		}
	}
}

// Stand-in for the billing plug-in (GoogleIAB, GoogleIABManager, Prime31.Utils): a store that answers
// unpaid. Only a test's own call records a product as bought; the game and the start program never do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public override string ToString () { return productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public override string ToString () { return productId; }
}

public static class GoogleIAB
{
	// Products recorded as bought, for tests only
	public static readonly List<string> owned = new List<string>();

	public static void init (string publicKey) { Debug.Log("billing: init"); }

	public static void purchaseProduct (string sku)
	{
		Debug.Log("billing: purchase " + sku);
		GoogleIABManager.Purchase(sku);
	}

	public static void queryInventory (string[] skus)
	{
		Debug.Log("billing: query inventory");
		GoogleIABManager.Query(skus);
	}
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
#pragma warning disable 67		// the stand-in's queries never fail
	public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore 67

	internal static void Purchase (string sku)
	{
		if (GoogleIAB.owned.Contains(sku)) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else purchaseFailedEvent?.Invoke("not paid: " + sku, 1);
	}

	internal static void Query (string[] skus)
	{
		queryInventorySucceededEvent?.Invoke(skus.Where(GoogleIAB.owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
			skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject (object obj) { Debug.Log(string.Join(", ", ((IEnumerable)obj).Cast<object>())); }
	}
}

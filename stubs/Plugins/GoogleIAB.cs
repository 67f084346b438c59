// Stands in for the Google Play billing plug-in (GoogleIAB, its GoogleIABManager events, GooglePurchase).
// It always answers unpaid: every purchase raises purchaseFailedEvent. Nothing here raises purchaseSucceededEvent.
using System;
using UnityEngine;

public class GooglePurchase {
	public string productId;
}

public static class GoogleIABManager {
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void purchaseFailed(string error) {
		if (purchaseFailedEvent != null) purchaseFailedEvent(error);
	}
}

public static class GoogleIAB {
	public static string publicKey;
	public static string[] skus = new string[0];

	public static void init(string publicKey) {
		GoogleIAB.publicKey = publicKey;
		Debug.Log("[GoogleIAB] init");
	}

	public static void queryInventory(string[] skus) {
		GoogleIAB.skus = skus;
		Debug.Log("[GoogleIAB] queryInventory " + string.Join(",", skus));
	}

	public static void purchaseProduct(string sku) {
		Debug.Log("[GoogleIAB] purchaseProduct " + sku + " -> unpaid");
		GoogleIABManager.purchaseFailed("unpaid: billing stand-in (" + sku + ")");
	}
}

// Stand-ins for the store (Google Play billing), ad (Chartboost, AdMob) and social (Facebook)
// plugins. They answer at once through their managers' events; billing answers unpaid.
using System;
using System.Collections.Generic;

/// <summary>
/// queryInventory returns the entries of products whose productId is among the requested ids, in
/// the order of products rather than of the request. An AdMob request sets the ready flag and
/// reports receipt at once, and displaying the interstitial clears the flag.
/// </summary>
public class GooglePurchase {
}

public class GoogleSkuInfo {
	public string price, productId, title, description, type;
}

public static class GoogleIABManager {
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	internal static void BillingSupported() {
		if (billingSupportedEvent != null) billingSupportedEvent();
	}

	internal static void InventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}
}

/// <summary>
/// Billing is supported and nothing is ever purchased. The store sells only the products that a
/// test's own call puts into products; there are none otherwise.
/// </summary>
public static class GoogleIAB {
	public static List<GoogleSkuInfo> products = new List<GoogleSkuInfo>();

	public static void init(string publicKey) {
		GoogleIABManager.BillingSupported();
	}

	public static void queryInventory(string[] skus) {
		List<GoogleSkuInfo> found = products.FindAll(p => Array.IndexOf(skus, p.productId) >= 0);
		GoogleIABManager.InventorySucceeded(new List<GooglePurchase>(), found);
	}
}

public static class ChartBoostAndroidManager {
	public static event Action<string> didCacheInterstitialEvent;

	internal static void DidCache(string location) {
		if (didCacheInterstitialEvent != null) didCacheInterstitialEvent(location);
	}
}

public static class ChartBoostAndroid {
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) {
	}

	public static void cacheInterstitial(string location) {
		ChartBoostAndroidManager.DidCache(location);
	}

	public static void showInterstitial(string location) {
		Console.WriteLine("Chartboost interstitial shown: " + location);
	}
}

public static class AdMobAndroidManager {
	public static event Action interstitialReceivedAdEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;

	internal static void Received() {
		if (interstitialReceivedAdEvent != null) interstitialReceivedAdEvent();
	}
}

public static class AdMobAndroid {
	static bool ready;

	public static void requestInterstital(string adUnitId) {
		ready = true;
		AdMobAndroidManager.Received();
	}

	public static bool isInterstitalReady() {
		return ready;
	}

	public static void displayInterstital() {
		Console.WriteLine("AdMob interstitial shown");
		ready = false;
	}
}

public static class FacebookAndroid {
	public static void init(bool printDebug) {
	}
}

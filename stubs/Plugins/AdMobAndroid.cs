// Stands in for the AdMob Android plug-in: keeps the banner and interstitial state and logs each call; shows nothing.
using UnityEngine;

public enum AdMobAndroidAd { phone_320x50 }

public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroid {
	public static bool bannerShown;
	public static string bannerUnitId;
	public static bool interstitialLoaded;
	public static int interstitialsShown;

	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) {
		bannerShown = true;
		bannerUnitId = adUnitId;
		Debug.Log("[AdMob] createBanner " + adUnitId + " " + type + " " + placement);
	}

	public static void destroyBanner() {
		bannerShown = false;
		Debug.Log("[AdMob] destroyBanner");
	}

	public static void requestInterstital(string adUnitId) {
		interstitialLoaded = true;
		Debug.Log("[AdMob] requestInterstital " + adUnitId);
	}

	// Shows the loaded interstitial, if any; it is used up.
	public static void displayInterstital() {
		Debug.Log("[AdMob] displayInterstital " + (interstitialLoaded ? "shown" : "none loaded"));
		if (interstitialLoaded) interstitialsShown++;
		interstitialLoaded = false;
	}
}

// Stands in for Unity Ads (UnityEngine.Advertisements): keeps its state, logs each call; Show "plays" at once and reports Finished.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache;
		public static bool isInitialized;
		public static string gameId;
		public static int shown;

		public static void Initialize(string appId, bool testMode) {
			gameId = appId;
			isInitialized = true;
			Debug.Log("[UnityAds] Initialize " + appId + " test=" + testMode);
		}

		public static bool isReady(string zoneId) { return isInitialized; }

		public static void Show(string zoneId, ShowOptions options) {
			shown++;
			Debug.Log("[UnityAds] Show " + zoneId);
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}

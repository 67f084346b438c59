// Stands in for the Google Analytics V3 plug-in component: keeps and logs the session and the screens; sends nothing.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public string bundleVersion;
	public string androidTrackingCode;
	public bool sessionActive;
	public List<string> screens = new List<string>();

	public void StartSession() {
		sessionActive = true;
		Debug.Log("[Analytics] StartSession " + androidTrackingCode + " " + bundleVersion);
	}

	public void StopSession() {
		sessionActive = false;
		Debug.Log("[Analytics] StopSession");
	}

	public void LogScreen(string title) {
		screens.Add(title);
		Debug.Log("[Analytics] LogScreen " + title);
	}
}

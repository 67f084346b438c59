// Stands in for the OneSignal push plug-in: keeps and logs the registration; no notification ever arrives on its own.
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal {
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static string appId;
	public static string googleProjectNumber;
	public static NotificationReceived notificationDelegate;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate) {
		OneSignal.appId = appId;
		OneSignal.googleProjectNumber = googleProjectNumber;
		notificationDelegate = inNotificationDelegate;
		Debug.Log("[OneSignal] Init " + appId);
	}
}

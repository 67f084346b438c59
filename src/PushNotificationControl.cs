using UnityEngine;
using System.Collections.Generic;

public class PushNotificationControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
	}

	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {


		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

// Store scene: listens to the billing events. StoreInApp sets what the next purchase gives before buying.
public class GoogleIABEventListener : MonoBehaviour {

	public static int moneyAmount;
	public static bool allCars;
	public static bool allLevels;
	public static bool noads;

	void OnEnable () {
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	void OnDisable () {
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	void purchaseSucceededEvent (GooglePurchase purchase) {
		Debug.Log("purchaseSucceededEvent: " + purchase.productId);
		PlayerPrefs.SetInt("totalMoney", PlayerPrefs.GetInt("totalMoney") + moneyAmount);
		if(allCars){
			// Same cars as the level-select gesture: 1..12, and 13..16 in Pro.
			int lastCar = PlayerPrefs.GetInt("isPro") == 1 ? 16 : 12;
			for(int i = 1; i <= lastCar; i++){
				PlayerPrefs.SetInt("car" + i, 1);
			}
		}
		if(allLevels){
			// Same missions as the level-select gesture; a mission that already has a score keeps it.
			for(int i = 1; i <= 10; i++){
				if(PlayerPrefs.GetInt("level" + i + "Score") <= 0){
					PlayerPrefs.SetInt("level" + i + "Score", 1);
				}
			}
		}
		if(noads){
			PlayerPrefs.SetInt("noads", 1);
		}
		PlayerPrefs.Save();
		clearPurchase();
	}

	void purchaseFailedEvent (string error) {
		Debug.Log("purchaseFailedEvent: " + error);
		clearPurchase();
	}

	// Each purchase gives only what its own button set.
	static void clearPurchase () {
		moneyAmount = 0;
		allCars = allLevels = noads = false;
	}
}

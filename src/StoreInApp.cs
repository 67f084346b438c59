/*
 * Connects the store screen to Google Play billing through the GoogleIAB plugin. Start initialises
 * billing and queries one of two product sets: the p-suffixed ones when isPro is 1, the plain ones
 * otherwise. Update polls a static flag set by StoreButtonControl. When that flag is raised, it
 * requests the product matching the last clicked button. Before each request it leaves the money
 * amount and unlock flags for that purchase on GoogleIABEventListener's static fields.
 */
using UnityEngine;

public class StoreInApp : MonoBehaviour {
		
		void Start () {
			
			// The key stays empty when isPro is 1 and is assigned only otherwise.
			string googleKey = string.Empty;
			if (PlayerPrefs.GetInt ("isPro") == 1) {
			} 
			else {
				googleKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			}

			GoogleIAB.init( googleKey);
			string[] itemArray = new string[]{""};
			
			
			if (PlayerPrefs.GetInt ("isPro") == 1) {
				itemArray = new string[]{"20k_moneyp","40k_moneyp","100k_moneyp","150k_moneyp","allcarsp","alllevelsp"};
			} else {
				itemArray = new string[]{"20k_money","40k_money","100k_money","150k_money","open_allcar","noads"};
			}
			GoogleIAB.queryInventory(itemArray);
			
		}

	void Update () {
		
		// Static flag shared with the button script; it is cleared at the end of this block, so
		// one click leads to one purchase request.
		if(StoreButtonControl.storeBuyButtonClicked){

			if(StoreButtonControl.lastClickedButton == "20k_money") {
				if (PlayerPrefs.GetInt ("isPro") == 1) {
					GoogleIAB.purchaseProduct ("20k_moneyp");
				} else {
					GoogleIAB.purchaseProduct ("20k_money");
				}
				// Each money pack leaves its coin amount on the listener, e.g. 20000 here; unlock
				// purchases set it to 0 instead.
				GoogleIABEventListener.moneyAmount = 20000; 
			}
			
			if(StoreButtonControl.lastClickedButton == "40k_money"){
				if (PlayerPrefs.GetInt ("isPro") == 1) {
					GoogleIAB.purchaseProduct("40k_moneyp");
				} else {
					GoogleIAB.purchaseProduct("40k_money");
				}
				GoogleIABEventListener.moneyAmount = 40000;
			
			}
			if(StoreButtonControl.lastClickedButton == "100k_money"){
				if (PlayerPrefs.GetInt ("isPro") == 1) {
					GoogleIAB.purchaseProduct("100k_moneyp");
				} else {
					GoogleIAB.purchaseProduct("100k_money");
				}
			
				GoogleIABEventListener.moneyAmount = 100000;
			}
			
			if(StoreButtonControl.lastClickedButton == "150k_money"){
				if (PlayerPrefs.GetInt ("isPro") == 1) {
					GoogleIAB.purchaseProduct("150k_moneyp");
				} else {
					GoogleIAB.purchaseProduct("150k_money");
				}
				GoogleIABEventListener.moneyAmount = 150000;
			}
			if(StoreButtonControl.lastClickedButton == "allcars"){
				// Each unlock purchase sets exactly one of allCars, allLevels and noads to true
				// and the other two to false, so the flags name only the item being bought.
				GoogleIABEventListener.allCars = true;
				GoogleIABEventListener.allLevels = false;
				GoogleIABEventListener.noads = false;
				if (PlayerPrefs.GetInt ("isPro") == 1) {
					GoogleIAB.purchaseProduct ("open_allcarp");
				} else {
					GoogleIAB.purchaseProduct("open_allcar");
				}
				GoogleIABEventListener.moneyAmount = 0;
			}

			if(StoreButtonControl.lastClickedButton == "alllevels"){
				GoogleIABEventListener.allLevels = true;
				GoogleIABEventListener.allCars = false;
				GoogleIABEventListener.noads= false;
				if (PlayerPrefs.GetInt ("isPro") == 1) {
					GoogleIAB.purchaseProduct ("open_alllevelp");
				} else {
					GoogleIAB.purchaseProduct("open_alllevel");
				}
				GoogleIABEventListener.moneyAmount = 0;
			}

			if(StoreButtonControl.lastClickedButton == "noads"){
				GoogleIABEventListener.noads = true;
				GoogleIABEventListener.allLevels = false;
				GoogleIABEventListener.allCars = false;
				// The no-ads product id is the same whether or not isPro is 1.
				GoogleIAB.purchaseProduct("no_ads");
				GoogleIABEventListener.moneyAmount = 0;
			}

			StoreButtonControl.storeBuyButtonClicked = false;
		}
		
	}
}

/*
 * Handles main-menu buttons by the hovered object's name. Start requests an AdMob interstitial
 * ahead of time so the Start button can display it. The other buttons load the store or settings
 * scene or open a market link.
 */
using UnityEngine;

public class MainMenuButtonControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/0000000000");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick () {
		if (UICamera.hoveredObject.name == "btnStart") {
			if(PlayerPrefs.GetInt("isPro") == 1){
				Application.LoadLevelAsync("01LevelSelectPro");
			}else{
				Application.LoadLevelAsync("03Garage");
					}
			// disableAds is written by MainMenuControl.Start from the inspector flag and the saved
			// noads value.
			if(PlayerPrefs.GetInt("disableAds") != 1){
				AdMobAndroid.displayInterstital();
			}
		}
		if (UICamera.hoveredObject.name == "btnStore") {
			Application.LoadLevel("02Store");
		}
		if (UICamera.hoveredObject.name == "btnSettings") {
			Application.LoadLevel("05Settings");
		}
		if (UICamera.hoveredObject.name == "btnPro") {
			Application.OpenURL("market://details?id=com.cymevan.city.driving.pro");
		}
	}
}

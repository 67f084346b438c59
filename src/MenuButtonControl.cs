/*
 * Handles the end-of-level buttons. Each one removes the AdMob banner before loading a scene: it
 * reloads the current scene, or goes to level select or the main menu. The last two also display
 * an interstitial first.
 */
using UnityEngine;

public class MenuButtonControl : MonoBehaviour {

	public GameObject levelEndMenu;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick () {
		if (UICamera.hoveredObject.name == "btnPlayAgain") {
			AdMobAndroid.destroyBanner();
			Application.LoadLevel(Application.loadedLevel);
		}
		if (UICamera.hoveredObject.name == "btnChangeMission") {
			AdMobAndroid.destroyBanner();
			AdMobAndroid.displayInterstital();
			Application.LoadLevel("01LevelSelect");
		}
		if (UICamera.hoveredObject.name == "btnMainMenu") {
			AdMobAndroid.destroyBanner();
			AdMobAndroid.displayInterstital();
			Application.LoadLevel("00MainMenu");
		}
	}
}

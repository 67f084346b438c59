/*
 * Drives the garage screen's buttons; this one script is attached to each button. OnClick picks an
 * action from the name of the hovered object. Prev and Next change the shared
 * PlayerStats.selectedCar, and Buy raises PlayerStats.buyAction. Play shows the loading page,
 * saves the chosen car and starts an asynchronous scene load, then Update on the btnPlay object
 * moves the loading bar from that load's progress.
 */
using UnityEngine;
using System.Collections;

public class GarageButtonControl : MonoBehaviour {


	public GameObject loadingPage;
	private bool showLoading;
	public UISprite loadingBar;
	public GameObject unsificientMenu;
	public AudioClip cashRegisterSound;
	

	private float loadingBarScale = 435;
	/// <summary>
	/// Stays null until LoadGamePlay runs, so Update reads it only after showLoading is set.
	/// </summary>
	private AsyncOperation async = null;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.name == "btnPlay" && showLoading){
			Debug.Log("PROGRESS" + async.progress);
			// The right anchor moves from -435 at progress 0 to 0 at full,
			// e.g. progress 0.5 gives -217.5.
			loadingBar.rightAnchor.Set(1, -loadingBarScale + async.progress * loadingBarScale); 
		}
	}

	void OnClick(){
		if(UICamera.hoveredObject.name == "btnPlay"){

			loadingPage.SetActive(true);

			if(GameObject.Find("ZZMusic")){
				Destroy(GameObject.Find("ZZMusic"));
			}

			// Saved to PlayerPrefs so the next scene can read the choice, as LevelAnimControl does
			// with "selectedCar".
			PlayerPrefs.SetInt("selectedCar", PlayerStats.selectedCar);

			showLoading = true;
			// StartCoroutine runs LoadGamePlay up to its first yield at once, so async is assigned
			// before the next Update reads async.progress.
			StartCoroutine(LoadGamePlay());

		}
		if(UICamera.hoveredObject.name == "btnPrev"){
			PlayerStats.checkForOnce = false;
			PlayerStats.selectedCar--;
		}
		if(UICamera.hoveredObject.name == "btnNext"){
			PlayerStats.checkForOnce = false;
			PlayerStats.selectedCar++;
		}
		if(UICamera.hoveredObject.name == "btnBuy"){
			PlayerStats.buyAction= true;

			Camera.main.audio.PlayOneShot(cashRegisterSound);
			PlayerStats.checkForOnce = false;
		}
		if(UICamera.hoveredObject.name == "btnBack"){
			Application.LoadLevel(1);
		}
		if(UICamera.hoveredObject.name == "btnCloseUnsificient"){
			unsificientMenu.SetActive(false);
		}
		if(UICamera.hoveredObject.name == "btnAddMoney"){
			Application.LoadLevel("02Store");
		}
	}

	IEnumerator LoadGamePlay(){
		// An "isPro" value of 1 loads the Pro scene; any other value, including an unset key,
		// loads the Lite one.
		if(PlayerPrefs.GetInt("isPro") == 1){  // Pro
			async = Application.LoadLevelAsync("06LevelAnimPro");
			yield return async;
		}else{ // Lite
			async = Application.LoadLevelAsync("06LevelAnim");
			yield return async;
		}
		Debug.Log("Loading complete");
	}

}

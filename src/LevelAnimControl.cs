/*
 * Builds the level intro scene. Start spawns one car and the man object at their marker
 * transforms, then starts a 10-second countdown. The car prefab depends on "isPro", "currentLevel"
 * and "selectedCar" from PlayerPrefs. When the countdown runs out, Update starts an asynchronous
 * load of the city scene for the Pro or Lite edition, exactly one time.
 */
using UnityEngine;
using System.Collections;

public class LevelAnimControl : MonoBehaviour {

	public GameObject [] carObject;
	public GameObject [] carObjectPro;
	public GameObject manObject;
	public GameObject carPosition;
	public GameObject manPosition;
	private float timer;
	private bool once = false;
	private AsyncOperation async = null;

	// Use this for initialization
	void Start () {
		// A stored "qualityLow" of 1 drops quality to level 0 before anything is spawned.
		if(PlayerPrefs.GetInt("qualityLow") == 1){
			QualitySettings.SetQualityLevel(0);
		}

		if(PlayerPrefs.GetInt("isPro") == 1){
			// Levels 1, 3 and 8 replace the player's car with a fixed prefab, and so do levels 10,
			// 11 and 12 in Pro. For example, Pro with currentLevel 10 spawns carObjectPro[17]
			// whatever selectedCar holds, so carObjectPro needs at least 20 entries.
			if(PlayerPrefs.GetInt("currentLevel") ==1 || PlayerPrefs.GetInt("currentLevel") == 3 || PlayerPrefs.GetInt("currentLevel") == 8){
				Instantiate(carObjectPro[16], carPosition.transform.position, carPosition.transform.rotation);
			}else if(PlayerPrefs.GetInt("currentLevel") == 10){
				Instantiate(carObjectPro[17], carPosition.transform.position, carPosition.transform.rotation);
			}else if(PlayerPrefs.GetInt("currentLevel") == 11){
				Instantiate(carObjectPro[18], carPosition.transform.position, carPosition.transform.rotation);
			}else if(PlayerPrefs.GetInt("currentLevel") == 12){
				Instantiate(carObjectPro[19], carPosition.transform.position, carPosition.transform.rotation);
			}else{
				// The stored selectedCar is used directly as an array index, so it must be below
				// the array's length.
				Instantiate(carObjectPro[PlayerPrefs.GetInt("selectedCar")], carPosition.transform.position, carPosition.transform.rotation);
			}
		}else{
			if(PlayerPrefs.GetInt("currentLevel") ==1 || PlayerPrefs.GetInt("currentLevel") == 3 || PlayerPrefs.GetInt("currentLevel") == 8){
				// In Lite, levels 1, 3 and 8 use carObject[13], so that array needs at least 14
				// entries.
				Instantiate(carObject[13], carPosition.transform.position, carPosition.transform.rotation);
			}else{
				Instantiate(carObject[PlayerPrefs.GetInt("selectedCar")], carPosition.transform.position, carPosition.transform.rotation);
			}
		}

		Instantiate(manObject, manPosition.transform.position, manPosition.transform.rotation);

		timer = 10;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;

		// Once the timer reaches zero it stays at or below zero, and once stops the coroutine from
		// starting again on later frames.
		if(timer <= 0 && !once){
			once = true;
			StartCoroutine(LoadGamePlay());

		}


	}

	IEnumerator LoadGamePlay(){
		if(PlayerPrefs.GetInt("isPro") == 1){  // Pro
			async = Application.LoadLevelAsync("04NewCityLowPro");
			yield return async;
		}else{ // Lite


			async = Application.LoadLevelAsync("04NewCityLow");

			yield return async;
		}
		Debug.Log("Loading complete");
	}
}

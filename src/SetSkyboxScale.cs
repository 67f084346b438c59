/*
 * Deactivates its own object at start unless the saved qualityLow flag is 1.
 */
using UnityEngine;

public class SetSkyboxScale : MonoBehaviour {
	
	void Start () {
		if(PlayerPrefs.GetInt("qualityLow") != 1){
			gameObject.SetActive(false);
		}
	}

	void Update () {
	
	}

}

/*
 * On start, switches to quality level 1 if the saved qualityLow flag is 1.
 */
using UnityEngine;

public class SettingsMenuLanguage : MonoBehaviour {

	void Start () {
		if(PlayerPrefs.GetInt("qualityLow") == 1){
			QualitySettings.SetQualityLevel(1);
		}
	}
	
	void Update () {

	}
}

using UnityEngine;

public class SetCameraDistance : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("qualityLow") == 1){
			Camera.main.farClipPlane = 70;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

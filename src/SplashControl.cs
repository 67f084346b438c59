/*
 * Resets the unityad flag in PlayerPrefs to 0 when this object starts.
 */
using UnityEngine;

public class SplashControl : MonoBehaviour {

	void Start () {
		PlayerPrefs.SetInt ("unityad", 0);
	}
	
	void Update () {
	
	}
}

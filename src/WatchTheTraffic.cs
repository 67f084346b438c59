/*
 * Draws three immediate-mode buttons: two toggle whether the assigned cameras render, and the
 * third reloads the current scene.
 */
using UnityEngine;

public class WatchTheTraffic : MonoBehaviour
{
	
	public Camera camera2;
	public Camera camCar;
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	
	void OnGUI ()
	{
		// Button rectangles are in screen pixels measured from the top-left corner.
		if (GUI.Button (new Rect (10, 70, 100, 40), "Watch Traffic")) {
			if (!camera2.enabled) {
				camera2.enabled = true;
			} else {
				camera2.enabled = false;	
			}
		}
		
		if (GUI.Button (new Rect (10, 0, 100, 40), "Watch TRF Car")) {
			if (!camCar.enabled) {
				camCar.enabled = true;
			} else {
				camCar.enabled = false;	
			}
		}
		
		if (GUI.Button (new Rect (10, 30, 100, 40), "RESTART")) {
			Application.LoadLevel (Application.loadedLevel);
		}
	}
}

/*
 * Toggles a siren object on and off from an on-screen button named btnSiren.
 */
using UnityEngine;

public class PanelButtonControl : MonoBehaviour {

	public GameObject sirenObject;
	public AudioClip sirenSound;
	bool isSirenOn;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only the button object itself mirrors the toggle into sirenObject, and it does so every
		// frame.
		if(transform.name == "btnSiren")
		{
			if(isSirenOn == true)
			{
				sirenObject.SetActive(true);		
			}
			else
			{
				sirenObject.SetActive(false);
			}
		
		}
	}
	
	void OnClick()
	{
		// Toggles only when the hovered object is the siren button.
		if(UICamera.hoveredObject.name == "btnSiren")
		{
			if(isSirenOn == false)
			{
				
				isSirenOn = true;
			
			}
			else
			{
				isSirenOn = false;
			}
			
		}
	}
	
}

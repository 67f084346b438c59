/*
 * Runs the pause menu buttons by the name of the hovered object. Pause shows the menu, mutes audio
 * and freezes time. Continue and restart restore time scale 1 and unmute unless "sound" is 1. Main
 * menu restores time and loads "00MainMenu".
 */
using UnityEngine;

public class PauseMenuControl : MonoBehaviour {


	public GameObject pauseMenu;
	// Use this for initialization
	void Start () {
		
		// A "sound" value of 1 keeps audio paused for the whole scene.
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			AudioListener.pause = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		if(UICamera.hoveredObject.name == "btnPause")
		{
			pauseMenu.SetActive(true);
			AudioListener.pause = true;
			Time.timeScale = 0;
		}
		
		if(UICamera.hoveredObject.name == "btnContinue")
		{
			// Time.timeScale survives scene loads, so it is reset to 1 before continuing or
			// loading a scene.
			Time.timeScale = 1;

			if(PlayerPrefs.GetInt("sound") != 1)
			{
				AudioListener.pause = false;
			}
				pauseMenu.SetActive(false);
			}
		
		if(UICamera.hoveredObject.name == "btnRestart")
		{
				Time.timeScale = 1;
			if(PlayerPrefs.GetInt("sound") != 1)
			{
				AudioListener.pause = false;
			}
			Application.LoadLevel(Application.loadedLevel);
		}
		
		if(UICamera.hoveredObject.name == "btnMainMenu")
		{
			Time.timeScale = 1;
			Application.LoadLevel("00MainMenu");
		}
	}
}

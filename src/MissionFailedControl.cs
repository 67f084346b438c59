/*
 * Fades in the buttons of the mission-failed and level-end menus once a delay has passed after
 * either menu appears.
 */
using UnityEngine;

public class MissionFailedControl : MonoBehaviour {

	public GameObject missionFailMenu;
	public GameObject levelEndMenu;
	private float timer;
	public UISprite btnMainMenu;
	public UISprite btnSelectMission;
	public UISprite btnMainPlayAgain;
	public UISprite btnMainMenuEnd;
	public UISprite btnSelectMissionEnd;
	public UISprite btnMainPlayAgainEnd;
	
	private bool once;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// After the delay, alpha rises by the frame time, so each button goes from 0 to 1 in about
		// one second.
		if(missionFailMenu.activeSelf || levelEndMenu.activeSelf){
			timer -= Time.deltaTime;
			if(timer <= 0){
				btnMainMenu.alpha += Time.deltaTime;
				btnSelectMission.alpha += Time.deltaTime;
				btnMainPlayAgain.alpha += Time.deltaTime;
				btnMainMenuEnd.alpha += Time.deltaTime;
				btnSelectMissionEnd.alpha += Time.deltaTime;
				btnMainPlayAgainEnd.alpha += Time.deltaTime;
			}
		}else{
			// The reset to transparent with a 3-second delay runs only on the first frame with
			// both menus hidden, since once is never cleared. timer starts at 0, so a menu that is
			// active before that frame fades in at once.
			if(!once){
				btnMainMenu.alpha = 0;
				btnSelectMission.alpha = 0;
				btnMainPlayAgain.alpha = 0;
				btnMainMenuEnd.alpha = 0;
				btnSelectMissionEnd.alpha = 0;
				btnMainPlayAgainEnd.alpha = 0;
				timer = 3;
				once = true;
			}
		}
	}
}

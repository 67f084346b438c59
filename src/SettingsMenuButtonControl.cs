/*
 * Handles clicks on the settings-menu buttons. Each button carries this component, and a click
 * flips an integer flag in PlayerPrefs between 0 and 1. Start picks Turkish or English words based
 * on the saved assetString. On the object named btnGraphic, it also shows the current quality.
 * OnClick dispatches on the name of the object under UICamera and rewrites the graphic label when
 * quality flips.
 */
using UnityEngine;

public class SettingsMenuButtonControl : MonoBehaviour {


	public UILabel lblGraphicDynamic;
	public UILabel lblGraphicStatic;

	private string strLow;
	private string strHigh;
	private string strStaticGraphic;

	void Start () {
		if (PlayerPrefs.GetString ("assetString") == "Turkish") {
			strLow = "DÜŞÜK";
			strHigh = "YÜKSEK";
			strStaticGraphic = "GRAFİK";
		} else {
			strLow = "LOW";
			strHigh = "HIGH";
			strStaticGraphic = "GRAPHIC";
		}
		
		// Only the graphic button fills its labels; the other buttons share this script but leave
		// both labels untouched.
		if (gameObject.transform.name == "btnGraphic") {
			lblGraphicStatic.text = ""+ strStaticGraphic;
			if(PlayerPrefs.GetInt("qualityLow") == 1 ){
				lblGraphicDynamic.text = ""+ strLow;
			}
			else{
				lblGraphicDynamic.text = ""+ strHigh;
			}
		}
	}
	
	void Update () {

	}

	void OnClick(){

		// Each check reads the object under the pointer rather than this object, so the click is
		// dispatched by that object's name.
		if(UICamera.hoveredObject.name == "btnBack"){
			Application.LoadLevel("00MainMenu");
		}
		if(UICamera.hoveredObject.name == "btnControl"){
			if(PlayerPrefs.GetInt ("control") == 0){
				PlayerPrefs.SetInt ("control",1);
			}
			else{
				PlayerPrefs.SetInt ("control",0);
			}
		}
		if(UICamera.hoveredObject.name == "btnMusic"){
			if(PlayerPrefs.GetInt ("music") == 0){
				PlayerPrefs.SetInt ("music",1);
				// Setting music to 1 destroys the object named ZZMusic; setting it back to 0 does
				// not recreate it here.
				Destroy(GameObject.Find("ZZMusic"));
				
			}
			else{
				PlayerPrefs.SetInt ("music",0);
			}
		}
		if(UICamera.hoveredObject.name == "btnSound"){
			if(PlayerPrefs.GetInt ("sound") == 0){
				PlayerPrefs.SetInt ("sound",1);
				// sound 1 pauses all audio through the listener, and 0 resumes it.
				AudioListener.pause = true;
			}
			else{
				PlayerPrefs.SetInt ("sound",0);
				AudioListener.pause = false;
			}
		}
		if(UICamera.hoveredObject.name == "btnGraphic"){
			 
			// Marks that the user changed quality by hand before the flag is toggled.
			PlayerPrefs.SetInt ("userGraphicSwithed",1);
			if(PlayerPrefs.GetInt ("qualityLow") == 0){
				PlayerPrefs.SetInt ("qualityLow",1);
				lblGraphicDynamic.text = ""+ strLow;
			}
			else{
				PlayerPrefs.SetInt ("qualityLow",0);
				lblGraphicDynamic.text = ""+ strHigh;
			}
		}
	}
}

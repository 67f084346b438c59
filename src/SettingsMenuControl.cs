/*
 * Localises the settings menu from a JSON text resource named by the saved assetString. It also
 * keeps the dynamic labels and control-mode sprites in step with the PlayerPrefs flags that the
 * button script toggles. Start fills the static labels once and sets the control state. Update
 * then re-reads control, music and sound every frame, so a click shows up on the next frame
 * without any direct call between the two scripts.
 */
using UnityEngine;
using SimpleJSON;

public class SettingsMenuControl : MonoBehaviour {

	public UILabel lbl_control_static;
	public UILabel lbl_music_static;
	public UILabel lbl_sound_static;
	
	public UILabel lbl_control;
	public UILabel lbl_music;
	public UILabel lbl_sound;
	public UILabel lbl_back;
	public GameObject sprtControlAcc;
	public GameObject sprtControlWhell;

	private string assetString ;
	private TextAsset txt;


	void Start () {
		
		assetString = PlayerPrefs.GetString("assetString");
		// Resources.Load returns null when no text asset has that name, and every later txt.text
		// access would then throw.
		txt = (TextAsset)Resources.Load (assetString, typeof(TextAsset));
		
		
		// Each lookup parses the whole text again before indexing section and key.
		lbl_control_static.text  = ""+ JSON.Parse (txt.text) ["SettingsMenu"]["control_static"];
		lbl_music_static.text = ""+ JSON.Parse (txt.text) ["SettingsMenu"]["music_static"];
		lbl_sound_static.text = ""+ JSON.Parse (txt.text) ["SettingsMenu"]["sound_static"];
		lbl_back.text = ""+ JSON.Parse (txt.text) ["General"]["back_static"];
		
		if (PlayerPrefs.GetInt ("control") == 0) {
			sprtControlAcc.SetActive(true);
			sprtControlWhell.SetActive(false);
			lbl_control.text = "" + JSON.Parse (txt.text) ["SettingsMenu"]["control_dynamic_accelerometer"];
		}
		else {
			lbl_control.text = "" + JSON.Parse (txt.text) ["SettingsMenu"]["control_dynamic_wheel"];
			sprtControlAcc.SetActive(false);
			sprtControlWhell.SetActive(true);
		}
	}
	
	void Update () {
		// Runs every frame and overwrites what Start set, so the shown mapping is control 0 to the
		// wheel text and sprite, and 1 to the accelerometer ones.
		if (PlayerPrefs.GetInt ("control") == 0) {
			lbl_control.text = "" + JSON.Parse (txt.text) ["SettingsMenu"]["control_dynamic_wheel"];
			sprtControlAcc.SetActive(false);
			sprtControlWhell.SetActive(true);
		}
		else {
			lbl_control.text = "" + JSON.Parse (txt.text) ["SettingsMenu"]["control_dynamic_accelerometer"];
			sprtControlAcc.SetActive(true);
			sprtControlWhell.SetActive(false);
		}
		
		// music and sound use 0 for on and 1 for off, matching the button script, where 1 destroys
		// the music object or pauses audio.
		if (PlayerPrefs.GetInt ("music") == 0) {
			lbl_music.text = "" + JSON.Parse (txt.text) ["SettingsMenu"]["music_dynamic_on"];
		}
		else {
			lbl_music.text = "" + JSON.Parse (txt.text) ["SettingsMenu"]["music_dynamic_off"];
		}
		
		if (PlayerPrefs.GetInt ("sound") == 0) {
			lbl_sound.text = "" + JSON.Parse (txt.text) ["SettingsMenu"]["sound_dynamic_on"];
		}
		else {
			lbl_sound.text = "" + JSON.Parse (txt.text) ["SettingsMenu"]["sound_dynamic_off"];
		}

	}
}

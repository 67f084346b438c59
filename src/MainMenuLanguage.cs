/*
 * Picks the UI language from the device's system language and saves its resource name under the
 * "assetString" preference, which other scenes such as level select read back. It then loads the
 * JSON text resource with that name and fills the main menu and avatar labels. It reads the
 * "MainMenu", "General", "LevelSelect" and "Garage" sections. Languages not listed fall back to
 * English.
 */
using UnityEngine;
using SimpleJSON;

public class MainMenuLanguage : MonoBehaviour {

	public UILabel lbl_play;
	public UILabel lbl_store;
	public UILabel lbl_settings;
	public UILabel lbl_pro;
	private string assetString;
	public UILabel lblAvatarUsername;
	public UILabel lblAvatarOkey;
	public UILabel lblAvatarAvatar;
	public UILabel lblFreeMoney;

	// Use this for initialization
	void Start () {
		// Each branch sets both the field and the preference, so later scenes can read the
		// language without checking the system again.
		if(Application.systemLanguage == SystemLanguage.English){
			assetString = "English";
			PlayerPrefs.SetString("assetString", "English");
		}else if(Application.systemLanguage == SystemLanguage.Turkish){
			assetString = "Turkish";
			PlayerPrefs.SetString("assetString", "Turkish");
		}else if(Application.systemLanguage == SystemLanguage.Chinese){
			assetString = "Chinese";
			PlayerPrefs.SetString("assetString", "Chinese");
		}else if(Application.systemLanguage == SystemLanguage.Romanian){
			assetString = "Romanian";
			PlayerPrefs.SetString("assetString", "Romanian");
		}else if(Application.systemLanguage == SystemLanguage.Arabic){
			assetString = "Arabic";
			PlayerPrefs.SetString("assetString", "Arabic");
		}else if(Application.systemLanguage == SystemLanguage.Russian){
			assetString = "Russian";
			PlayerPrefs.SetString("assetString", "Russian");
		}else if(Application.systemLanguage == SystemLanguage.Spanish){
			assetString = "Spanish";
			PlayerPrefs.SetString("assetString", "Spanish");
		}else if(Application.systemLanguage == SystemLanguage.Japanese){
			assetString = "Japanese";
			PlayerPrefs.SetString("assetString", "Japanese");
		}else if(Application.systemLanguage.ToString() == "Hindi") {
			assetString = "Hindi";
			PlayerPrefs.SetString("assetString", "Hindi");
		}else if(Application.systemLanguage == SystemLanguage.French){
			assetString = "French";
			PlayerPrefs.SetString("assetString", "French");
		}else if(Application.systemLanguage == SystemLanguage.German){
			assetString = "German";
			PlayerPrefs.SetString("assetString", "German");
		}else if(Application.systemLanguage == SystemLanguage.Italian){
			assetString = "Italian";
			PlayerPrefs.SetString("assetString", "Italian");
		}else if(Application.systemLanguage == SystemLanguage.Portuguese){
			assetString = "Portuguese";
			PlayerPrefs.SetString("assetString", "Portuguese");
		}else{
			//default
			assetString = "English";
			PlayerPrefs.SetString("assetString", "English");
		}

		// Reading the preference back returns the name just stored, so assetString keeps the same
		// value.
		assetString = PlayerPrefs.GetString("assetString");

		// A missing resource makes txt null, and the first txt.text read then throws.
		TextAsset txt = (TextAsset)Resources.Load(assetString, typeof(TextAsset));

		lbl_play.text = ""+JSON.Parse(txt.text)["MainMenu"]["play"];
		lbl_store.text = ""+JSON.Parse(txt.text)["MainMenu"]["store"];
		lbl_settings.text = ""+JSON.Parse(txt.text)["MainMenu"]["settings"];
		lblAvatarAvatar.text = ""+JSON.Parse(txt.text)["General"]["avatar_static"];
		lblAvatarUsername.text = ""+JSON.Parse(txt.text)["General"]["username_static"];
		lblAvatarOkey.text = ""+JSON.Parse(txt.text)["General"]["okey"];
		lblFreeMoney.text = ""+JSON.Parse(txt.text)["LevelSelect"]["free_money"];
		// The Pro label is "PRO " followed by the localized "buy_static" text from the Garage
		// section.
		lbl_pro.text = "PRO "+JSON.Parse(txt.text)["Garage"]["buy_static"];

	}


	
	// Update is called once per frame
	void Update () {
	}
}

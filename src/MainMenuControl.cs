/*
 * Prepares the main menu when the scene starts. It turns inspector flags and the saved noads value
 * into the isPro and disableAds PlayerPrefs values that other scenes read, and applies the saved
 * sound setting. It fills the username label from PlayerPrefs or, when none is saved, from a
 * language file chosen by the system language.
 */
using UnityEngine;

public class MainMenuControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
		// The inspector flag, not saved data, decides pro mode. Non-pro also shows the pro button
		// and its layer.
		if(isPro){
			PlayerPrefs.SetInt("isPro", 1);
		}else{
			PlayerPrefs.SetInt("isPro", 0);
			proButton.SetActive(true);
			layer7Pro.SetActive(true);
		}
		// A saved noads value of 1 overrides the inspector flag; otherwise the flag decides. A 0
		// is written explicitly, so an earlier 1 does not linger.
		if(PlayerPrefs.GetInt("noads") == 1){
			disableAds = true;
			PlayerPrefs.SetInt("disableAds", 1);
		}else if(disableAds){
			PlayerPrefs.SetInt("disableAds", 1);
		}else{
			PlayerPrefs.SetInt("disableAds", 0);
		}

		// A saved sound value of 1 pauses all audio; any other value, including the unset default
		// 0, leaves it playing.
		if(PlayerPrefs.GetInt("sound") != 1){
			AudioListener.pause = false;
		}else{
			AudioListener.pause = true;
		}
		
		if (Application.systemLanguage == SystemLanguage.English) {
			assetString = "English";
		}else if (Application.systemLanguage == SystemLanguage.Turkish) {
			assetString = "Turkish";
		}else if (Application.systemLanguage == SystemLanguage.Chinese) {
			assetString = "Chinese";
		}else if (Application.systemLanguage == SystemLanguage.Romanian) {
			assetString = "Romanian";
		}else if (Application.systemLanguage == SystemLanguage.Arabic) {
			assetString = "Arabic";
		}else if (Application.systemLanguage == SystemLanguage.Russian) {
			assetString = "Russian";
		}else if (Application.systemLanguage == SystemLanguage.Spanish) {
			assetString = "Spanish";
		}else if (Application.systemLanguage == SystemLanguage.Japanese) {
			assetString = "Japanese";
		}else if (Application.systemLanguage.ToString() == "Hindi") {
			assetString = "Hindi";
		}else if (Application.systemLanguage == SystemLanguage.French) {
			assetString = "French";
		}else if (Application.systemLanguage == SystemLanguage.German) {
			assetString = "German";
		}else if (Application.systemLanguage == SystemLanguage.Italian) {
			assetString = "Italian";
		}else if (Application.systemLanguage == SystemLanguage.Portuguese) {
			assetString = "Portuguese";
		}else {
			assetString = "English";
		}
		
		// The resource name equals the language name, and unlisted languages use English. The JSON
		// is parsed only when no username is saved.
		TextAsset languageFile = (TextAsset)Resources.Load(assetString, typeof(TextAsset));
		if(PlayerPrefs.GetString("username").Length < 1){
			lblUsername.text = "" + SimpleJSON.JSON.Parse(languageFile.text)["General"]["username_default"];
		}else{
			lblUsername.text = "" + PlayerPrefs.GetString("username");
		}
		
		if(PlayerPrefs.GetInt("isPro") == 1 && PlayerPrefs.GetInt("proGetFirstCoins") == 0){
			rewardMoney.SetActive(true);
		}
	}
	
	public UISprite cityDriving;
	public UILabel lblUsername;
	public GameObject rewardMoney;
	private string assetString;
	
	public bool isPro;
	public bool disableAds;
	public GameObject layer7Pro;
	
	public GameObject proButton;
	
	// Update is called once per frame
	void Update () {
	}
}

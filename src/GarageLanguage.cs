/*
 * Prepares the garage scene's labels. It first drops to quality level 1 when the low-quality
 * preference is set. It then fills labels from the language JSON named by "assetString", using the
 * General, Garage and LevelSelect sections. The username menu label shows the stored "username",
 * or the JSON default when none is stored.
 */
using UnityEngine;
using SimpleJSON;

public class GarageLanguage : MonoBehaviour {

	public UILabel lblLoading;
	public UILabel lblBack;
	public UILabel lblBuyCar;
	public UILabel lblSelectCar;
	public UILabel lblUnsificient;
	public UILabel lblAddMoney;
	public UILabel lblUsername;
	public UILabel lblOK;
	public UILabel lblUsernameMenu;
	string assetString;

	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("qualityLow") == 1)
		{
			// The index 1 picks the second entry in the project's quality settings list.
			QualitySettings.SetQualityLevel(1);
		}

		assetString = PlayerPrefs.GetString("assetString");

		TextAsset json = (TextAsset)Resources.Load(assetString, typeof(TextAsset));
		lblLoading.text = "" + JSON.Parse(json.text)["General"]["loading"];
		lblBack.text = "" + JSON.Parse(json.text)["General"]["back_static"];
		lblBuyCar.text = "" + JSON.Parse(json.text)["Garage"]["buy_static"];
		lblSelectCar.text = "" + JSON.Parse(json.text)["Garage"]["start_static"];
		lblUnsificient.text = "" + JSON.Parse(json.text)["Garage"]["unsificient_fund"];
		lblAddMoney.text = "" + JSON.Parse(json.text)["LevelSelect"]["add_money_static"];
		lblOK.text = "" + JSON.Parse(json.text)["General"]["okey"];
		lblUsername.text = "" + JSON.Parse(json.text)["General"]["username_static"];

		// GetString returns "" for a missing key, so a missing name and an empty name both show
		// the default.
		if(PlayerPrefs.GetString("username").Length < 1)
		{
			lblUsernameMenu.text = "" + JSON.Parse(json.text)["General"]["username_default"];
		}

		else
		{
			lblUsernameMenu.text = "" + PlayerPrefs.GetString("username");
		}

	}
	
	// Update is called once per frame
	void Update () {
		

	}
}

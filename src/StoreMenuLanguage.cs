/*
 * Localises the store screen's labels from the JSON text resource named by assetString. It applies
 * quality level 1 first when qualityLow is 1. Every label except no-ads comes from the StoreMenu
 * or General section. The no-ads text is chosen in code: Turkish when assetString is Turkish,
 * English otherwise.
 */
using UnityEngine;
using SimpleJSON;

public class StoreMenuLanguage : MonoBehaviour {
	
	public UILabel lbl_back;
	public UILabel lbl_20kMoney;
	public UILabel lbl_40kMoney;
	public UILabel lbl_100kMoney;
	public UILabel lbl_150kMoney;
	public UILabel lbl_allCars;
	public UILabel lbl_allLevels;
	public UILabel lbl_restore;
	public UILabel lbl_restore2;
	public UILabel lbl_noads;

	private string assetString ;

	void Start () {
		if(PlayerPrefs.GetInt("qualityLow") == 1){
			QualitySettings.SetQualityLevel(1);
		}
		
		assetString = PlayerPrefs.GetString("assetString");
		TextAsset txt  = (TextAsset)Resources.Load (assetString, typeof(TextAsset));
		
		lbl_20kMoney.text = "" + JSON.Parse (txt.text) ["StoreMenu"]["20kMoney"];
		lbl_40kMoney.text = "" + JSON.Parse (txt.text) ["StoreMenu"]["40kMoney"];
		lbl_100kMoney.text = "" + JSON.Parse (txt.text) ["StoreMenu"]["100kMoney"];
		lbl_150kMoney.text = "" + JSON.Parse (txt.text) ["StoreMenu"]["150kMoney"];
		lbl_allCars.text = "" + JSON.Parse (txt.text) ["StoreMenu"]["allCars"];
		lbl_allLevels.text = "" + JSON.Parse (txt.text) ["StoreMenu"]["allLevels"];
		lbl_restore.text = "" + JSON.Parse (txt.text) ["StoreMenu"]["restore_static"];
		// Both restore labels show the same restore_static entry.
		lbl_restore2.text = "" + JSON.Parse (txt.text) ["StoreMenu"]["restore_static"];
		lbl_back.text = "" + JSON.Parse (txt.text) ["General"]["back_static"];


		if (assetString == "Turkish") {
			lbl_noads.text  = "REKLAMLARI KALDIR";
		} else {
			lbl_noads.text  = "NO ADS";
		}
		
	}
	
	void Update () {

	}
}

/*
 * Sets the fuel menu's price labels in Turkish or English from the "assetString" preference, then
 * hides the menu. Each time the menu is enabled again, OnEnable refreshes the total money label.
 */
using UnityEngine;

public class FuelMenuLblControl : MonoBehaviour {

	public UILabel lblTotalMoney;
	public UILabel lblHalf;
	public UILabel lblFull;
	string assetString;
	
	// Use this for initialization
	void Start () {
		assetString = PlayerPrefs.GetString("assetString");
		
		if(assetString == "Turkish")
		{
			lblHalf.text = "YARIM DEPO (150 ALTIN)";
			lblFull.text = "FULL DEPO (300 ALTIN)";
		}
		
		else
		{
			lblHalf.text = "HALF TANK (150 COIN)";
			lblFull.text = "FULL TANK (300 COIN)";
		}
		// Deactivating its own object makes the menu start hidden.
		gameObject.SetActive(false);
	}
	
	void OnEnable()
	{
		lblTotalMoney.text = "" + PlayerPrefs.GetInt("totalMoney").ToString();
	}
	
	// Update is called once per frame
	void Update () {
	}
}

/*
 * Records which store button was pressed. Each recognised name stores a product key in the static
 * lastClickedButton and sets storeBuyButtonClicked, leaving the purchase itself to whatever code
 * reads these statics. btnBack returns to the main menu.
 */
using UnityEngine;

public class StoreButtonControl : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	/// <summary>
	/// Static, so other scripts can read them without a reference to this component. This class
	/// sets them but never clears them, so the flag stays true until a reader resets it.
	/// </summary>
	public static string lastClickedButton;
	public static bool storeBuyButtonClicked;
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick () {
		if (UICamera.hoveredObject.name == "btnBack") {
			Application.LoadLevel("00MainMenu");
		}
		if (UICamera.hoveredObject.name == "btnBuy01") {
			lastClickedButton = "20k_money";
			storeBuyButtonClicked = true;
		}
		if (UICamera.hoveredObject.name == "btnBuy02") {
			lastClickedButton = "40k_money";
			storeBuyButtonClicked = true;
		}
		if (UICamera.hoveredObject.name == "btnBuy03") {
			lastClickedButton = "100k_money";
			storeBuyButtonClicked = true;
		}
		if (UICamera.hoveredObject.name == "btnBuy04") {
			lastClickedButton = "150k_money";
			storeBuyButtonClicked = true;
		}
		if (UICamera.hoveredObject.name == "btnBuyAllCar") {
			lastClickedButton = "allcars";
			storeBuyButtonClicked = true;
		}
		if (UICamera.hoveredObject.name == "btnBuyAllLevel") {
			lastClickedButton = "alllevels";
			storeBuyButtonClicked = true;
		}
		if (UICamera.hoveredObject.name == "btnRestoreCar") {
			lastClickedButton = "restorecars";
			storeBuyButtonClicked = true;
		}
		if (UICamera.hoveredObject.name == "btnRestoreLevel") {
			lastClickedButton = "restorelevels";
			storeBuyButtonClicked = true;
		}
		if (UICamera.hoveredObject.name == "btnNoAds") {
			lastClickedButton = "noads";
			storeBuyButtonClicked = true;
		}
		
	}
}

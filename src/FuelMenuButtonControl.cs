/*
 * Handles both fuel purchase buttons. On click it checks which button is hovered and whether it is
 * affordable, then refills DALMEMEXCarController.fuel, deducts the price from "totalMoney" and
 * hides the parent menu.
 */
using UnityEngine;

public class FuelMenuButtonControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	int totalCoin;
	void OnClick()
	{
		totalCoin = PlayerPrefs.GetInt("totalMoney");

		if(UICamera.hoveredObject.name == "btnHalfFuel" && totalCoin >= 150)
		{

			// Half tank adds 50 but caps at 100: fuel 30 becomes 80, while fuel 70 becomes 100.
			if(DALMEMEXCarController.fuel <= 50)
			{
				DALMEMEXCarController.fuel += 50;
			}

			else
			{
				DALMEMEXCarController.fuel = 100;
			}

			print("Half");
			PlayerPrefs.SetInt("totalMoney", totalCoin - 150);
			gameObject.transform.parent.gameObject.SetActive(false);
		}
		// totalCoin was read before the first branch, but only one button name can match per
		// click.
		if(UICamera.hoveredObject.name == "btnFullFuel" && totalCoin >= 300)
		{
			DALMEMEXCarController.fuel = 100;
			print("FULL");
			PlayerPrefs.SetInt("totalMoney", totalCoin - 300);
			gameObject.transform.parent.gameObject.SetActive(false);
		}

	}
}

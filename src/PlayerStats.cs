/*
 * Runs the car selection shop: other code changes the static selectedCar index and sets buyAction,
 * and Update shows the matching car model, its price, and either a Buy or a Play button. Two
 * catalogues exist, chosen by the saved isPro value: carsPro with indices 0–15 and cars with 0–12,
 * each with its own price table. Purchases are checked against the static currentMoney, recorded
 * as a carN flag of 1 and written back to the saved totalMoney. The price and purchase block runs
 * only while checkForOnce is false, so whatever changes the selection must clear it to get the
 * view redrawn.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour {
	/// <summary>
	/// Coin balance, loaded from the saved totalMoney at Start; purchases subtract from it and save
	/// it back, and Update shows it every frame.
	/// </summary>
	public static int currentMoney;
	/// <summary>
	/// Index of the displayed car, set from outside and wrapped by Update to 0–15 in pro mode or
	/// 0–12 otherwise; index 0 has no price and is always playable.
	/// </summary>
	public static int selectedCar;
	/// <summary>
	/// Request to buy the displayed car; it is read only in the pass where checkForOnce is false,
	/// and for any car but index 0 it is cleared after one attempt.
	/// </summary>
	public static bool buyAction;
	/// <summary>
	/// Models of the standard catalogue, indexed by selectedCar 0–12; carsPro holds the pro
	/// catalogue, indexed 0–15.
	/// </summary>
	public GameObject [] cars;
	public GameObject [] carsPro;
	public GameObject btnPlay;
	public GameObject btnBuy;
	public UILabel lblPrice;
	public UILabel lblCurrentMoney;
	public UISprite sprtCoinPrice;
	public UISprite bgTime;
	public GameObject unsificientMenu;
	/// <summary>
	/// When false, the next Update rebuilds the displayed car and handles buyAction once, then sets
	/// it back to true.
	/// </summary>
	public static bool checkForOnce;
	/// <summary>
	/// Looked up only when pro mode is on; every use below sits inside a pro-mode check.
	/// </summary>
	private GameObject proIcon;
	
	
	// Use this for initialization
	void Start () {
		// GameObject.Find sees only active objects, so the icon is looked up before it is hidden
		// here; MakeAllCarsDisabled relies on this reference in pro mode.
		if(PlayerPrefs.GetInt("isPro") == 1){
			proIcon = GameObject.Find("proIcon");
			proIcon.SetActive(false);
		}
		// A missing key reads as 0, so a new player starts with no coins.
		currentMoney = PlayerPrefs.GetInt("totalMoney");
		// Cleared so the first Update draws the current selection and its price.
		checkForOnce = false;
		MakeAllCarsDisabled();
		// Shows the free first model of the active catalogue.
		if(PlayerPrefs.GetInt("isPro") == 1){
			carsPro[0].SetActive(true);
		}else{
			cars[0].SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Redrawn every frame, so changes to currentMoney from any source show at once.
		lblCurrentMoney.text = "" + currentMoney.ToString();
		
		// isPro is read every frame and picks both the catalogue and the price table, so the same
		// carN key is priced per mode: car1 costs 5,000 in pro mode and 2,500 otherwise.
		if(PlayerPrefs.GetInt("isPro") == 1){
			
			// Wraps the selection so stepping past either end cycles: any value above 15 becomes 0
			// and any negative value becomes 15.
			if(selectedCar > 15){
				selectedCar = 0;
			}
			else if(selectedCar < 0){
				selectedCar = 15;
			}
			
			// Each branch hides every model, shows the selected one and sets the price text; the
			// dot in that text is a thousands separator for display only, and the numeric price is
			// repeated in the purchase check.
			if(!checkForOnce){
				// Car 0 has no price and no purchase path, so a buyAction set while it is selected
				// is left as it is.
				if(selectedCar == 0){
					MakeAllCarsDisabled();
					carsPro[0].SetActive(true);
					lblPrice.text = "";
				}
				else if(selectedCar == 1){
					MakeAllCarsDisabled();
					carsPro[1].SetActive(true);
					lblPrice.text = "5.000";
					// A buy succeeds only with enough coins and the car not yet owned: with 6,000
					// coins, buying car1 saves car1 as 1 and leaves 1,000, written to totalMoney
					// at once. If it is already owned nothing happens; with too few coins
					// unsificientMenu is shown.
					if(buyAction){
						if(currentMoney >= 5000 && PlayerPrefs.GetInt("car1") == 0){
							PlayerPrefs.SetInt("car1", 1);
							currentMoney -= 5000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 5000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						// The request is cleared whatever the outcome, so each press leads to at
						// most one attempt.
						buyAction = false;
					}
					
				}
				else if(selectedCar == 2){
					MakeAllCarsDisabled();
					carsPro[2].SetActive(true);
					lblPrice.text = "15.000";
					if(buyAction){
						if(currentMoney >= 15000 && PlayerPrefs.GetInt("car2") == 0){
							PlayerPrefs.SetInt("car2", 1);
							currentMoney -= 15000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 15000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 3){
					MakeAllCarsDisabled();
					carsPro[3].SetActive(true);
					lblPrice.text = "30.000";
					if(buyAction){
						if(currentMoney >= 30000 && PlayerPrefs.GetInt("car3") == 0){
							PlayerPrefs.SetInt("car3", 1);
							currentMoney -= 30000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 30000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 4){
					MakeAllCarsDisabled();
					carsPro[4].SetActive(true);
					lblPrice.text = "40.000";
					if(buyAction){
						if(currentMoney >= 40000 && PlayerPrefs.GetInt("car4") == 0){
							PlayerPrefs.SetInt("car4", 1);
							currentMoney -= 40000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 40000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 5){
					MakeAllCarsDisabled();
					carsPro[5].SetActive(true);
					lblPrice.text = "50.000";
					if(buyAction){
						if(currentMoney >= 50000 && PlayerPrefs.GetInt("car5") == 0){
							PlayerPrefs.SetInt("car5", 1);
							currentMoney -= 50000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 50000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 6){
					MakeAllCarsDisabled();
					carsPro[6].SetActive(true);
					lblPrice.text = "80.000";
					if(buyAction){
						if(currentMoney >= 80000 && PlayerPrefs.GetInt("car6") == 0){
							PlayerPrefs.SetInt("car6", 1);
							currentMoney -= 80000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 80000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 7){
					MakeAllCarsDisabled();
					carsPro[7].SetActive(true);
					lblPrice.text = "100.000";
					if(buyAction){
						if(currentMoney >= 100000 && PlayerPrefs.GetInt("car7") == 0){
							PlayerPrefs.SetInt("car7", 1);
							currentMoney -= 100000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 100000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 8){
					MakeAllCarsDisabled();
					carsPro[8].SetActive(true);
					lblPrice.text = "140.000";
					if(buyAction){
						if(currentMoney >= 140000 && PlayerPrefs.GetInt("car8") == 0){
							PlayerPrefs.SetInt("car8", 1);
							currentMoney -= 140000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 140000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 9){
					MakeAllCarsDisabled();
					carsPro[9].SetActive(true);
					lblPrice.text = "160.000";
					if(buyAction){
						if(currentMoney >= 160000 && PlayerPrefs.GetInt("car9") == 0){
							PlayerPrefs.SetInt("car9", 1);
							currentMoney -= 160000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 160000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 10){
					MakeAllCarsDisabled();
					carsPro[10].SetActive(true);
					lblPrice.text = "180.000";
					if(buyAction){
						if(currentMoney >= 180000 && PlayerPrefs.GetInt("car10") == 0){
							PlayerPrefs.SetInt("car10", 1);
							currentMoney -= 180000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 180000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 11){
					MakeAllCarsDisabled();
					carsPro[11].SetActive(true);
					lblPrice.text = "200.000";
					if(buyAction){
						if(currentMoney >= 200000 && PlayerPrefs.GetInt("car11") == 0){
							PlayerPrefs.SetInt("car11", 1);
							currentMoney -= 200000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 200000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 12){
					MakeAllCarsDisabled();
					// Models 12–15 also show the pro icon; MakeAllCarsDisabled hides it again for
					// every other selection.
					proIcon.SetActive(true);
					carsPro[12].SetActive(true);
					lblPrice.text = "35.000";
					if(buyAction){
						if(currentMoney >= 35000 && PlayerPrefs.GetInt("car12") == 0){
							PlayerPrefs.SetInt("car12", 1);
							currentMoney -= 35000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 35000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 13){
					MakeAllCarsDisabled();
					proIcon.SetActive(true);
					carsPro[13].SetActive(true);
					lblPrice.text = "60.000";
					if(buyAction){
						if(currentMoney >= 60000 && PlayerPrefs.GetInt("car13") == 0){
							PlayerPrefs.SetInt("car13", 1);
							currentMoney -= 60000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 60000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 14){
					MakeAllCarsDisabled();
					proIcon.SetActive(true);
					carsPro[14].SetActive(true);
					lblPrice.text = "100.000";
					if(buyAction){
						if(currentMoney >= 100000 && PlayerPrefs.GetInt("car14") == 0){
							PlayerPrefs.SetInt("car14", 1);
							currentMoney -= 100000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 100000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 15){
					MakeAllCarsDisabled();
					proIcon.SetActive(true);
					carsPro[15].SetActive(true);
					lblPrice.text = "150.000";
					if(buyAction){
						if(currentMoney >= 150000 && PlayerPrefs.GetInt("car15") == 0){
							PlayerPrefs.SetInt("car15", 1);
							currentMoney -= 150000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 150000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				// Stops the block from re-running each frame until the selection code clears the
				// flag; a buyAction set while it is true waits until then.
				checkForOnce = true;
			}
		}
		else{
			
			// Same wrap as in pro mode, with 12 as the last index.
			if(selectedCar > 12){
				selectedCar = 0;
			}
			else if(selectedCar < 0){
				selectedCar = 12;
			}
			
			// Same per-car steps as the pro table, with the standard prices running from 2,500 up
			// to 200,000.
			if(!checkForOnce){
				if(selectedCar == 0){
					MakeAllCarsDisabled();
					cars[0].SetActive(true);
					lblPrice.text = "";
				}
				else if(selectedCar == 1){
					MakeAllCarsDisabled();
					cars[1].SetActive(true);
					lblPrice.text = "2.500";
					if(buyAction){
						if(currentMoney >= 2500 && PlayerPrefs.GetInt("car1") == 0){
							PlayerPrefs.SetInt("car1", 1);
							currentMoney -= 2500;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 2500){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 2){
					MakeAllCarsDisabled();
					cars[2].SetActive(true);
					lblPrice.text = "5.000";
					if(buyAction){
						if(currentMoney >= 5000 && PlayerPrefs.GetInt("car2") == 0){
							PlayerPrefs.SetInt("car2", 1);
							currentMoney -= 5000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 5000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 3){
					MakeAllCarsDisabled();
					cars[3].SetActive(true);
					lblPrice.text = "15.000";
					if(buyAction){
						if(currentMoney >= 15000 && PlayerPrefs.GetInt("car3") == 0){
							PlayerPrefs.SetInt("car3", 1);
							currentMoney -= 15000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 15000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 4){
					MakeAllCarsDisabled();
					cars[4].SetActive(true);
					lblPrice.text = "30.000";
					if(buyAction){
						if(currentMoney >= 30000 && PlayerPrefs.GetInt("car4") == 0){
							PlayerPrefs.SetInt("car4", 1);
							currentMoney -= 30000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 30000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 5){
					MakeAllCarsDisabled();
					cars[5].SetActive(true);
					lblPrice.text = "40.000";
					if(buyAction){
						if(currentMoney >= 40000 && PlayerPrefs.GetInt("car5") == 0){
							PlayerPrefs.SetInt("car5", 1);
							currentMoney -= 40000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 40000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 6){
					MakeAllCarsDisabled();
					cars[6].SetActive(true);
					lblPrice.text = "50.000";
					if(buyAction){
						if(currentMoney >= 50000 && PlayerPrefs.GetInt("car6") == 0){
							PlayerPrefs.SetInt("car6", 1);
							currentMoney -= 50000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 50000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 7){
					MakeAllCarsDisabled();
					cars[7].SetActive(true);
					lblPrice.text = "80.000";
					if(buyAction){
						if(currentMoney >= 80000 && PlayerPrefs.GetInt("car7") == 0){
							PlayerPrefs.SetInt("car7", 1);
							currentMoney -= 80000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 80000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 8){
					MakeAllCarsDisabled();
					cars[8].SetActive(true);
					lblPrice.text = "100.000";
					if(buyAction){
						if(currentMoney >= 100000 && PlayerPrefs.GetInt("car8") == 0){
							PlayerPrefs.SetInt("car8", 1);
							currentMoney -= 100000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 100000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 9){
					MakeAllCarsDisabled();
					cars[9].SetActive(true);
					lblPrice.text = "140.000";
					if(buyAction){
						if(currentMoney >= 140000 && PlayerPrefs.GetInt("car9") == 0){
							PlayerPrefs.SetInt("car9", 1);
							currentMoney -= 140000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 140000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 10){
					MakeAllCarsDisabled();
					cars[10].SetActive(true);
					lblPrice.text = "160.000";
					if(buyAction){
						if(currentMoney >= 160000 && PlayerPrefs.GetInt("car10") == 0){
							PlayerPrefs.SetInt("car10", 1);
							currentMoney -= 160000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 160000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 11){
					MakeAllCarsDisabled();
					cars[11].SetActive(true);
					lblPrice.text = "180.000";
					if(buyAction){
						if(currentMoney >= 180000 && PlayerPrefs.GetInt("car11") == 0){
							PlayerPrefs.SetInt("car11", 1);
							currentMoney -= 180000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 180000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				else if(selectedCar == 12){
					MakeAllCarsDisabled();
					cars[12].SetActive(true);
					lblPrice.text = "200.000";
					if(buyAction){
						if(currentMoney >= 200000 && PlayerPrefs.GetInt("car12") == 0){
							PlayerPrefs.SetInt("car12", 1);
							currentMoney -= 200000;
							PlayerPrefs.SetInt("totalMoney", currentMoney);
						}else if(currentMoney < 200000){
							//insificient balance
							unsificientMenu.SetActive(true);
						}
						buyAction = false;
					}
				}
				checkForOnce = true;
			}
		
		}
		
		
		
		// Runs every frame regardless of checkForOnce, so the buttons switch as soon as a purchase
		// saves its carN flag. Car 0 and any owned car show Play and hide the price; any other car
		// shows the price and Buy.
		if(selectedCar == 0){
			lblPrice.enabled = false;
			sprtCoinPrice.enabled = false;
			bgTime.enabled = false;
			btnBuy.SetActive(false);
			btnPlay.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("car" + selectedCar.ToString()) == 1){
			// An owned pro car hides the pro icon that its selection branch turned on.
			if(PlayerPrefs.GetInt("isPro") == 1)
				proIcon.SetActive(false);
			lblPrice.enabled = false;
			sprtCoinPrice.enabled = false;
			bgTime.enabled = false;
			btnBuy.SetActive(false);
			btnPlay.SetActive(true);
		}
		else{
			lblPrice.enabled = true;
			sprtCoinPrice.enabled = true;
			bgTime.enabled = true;
			btnBuy.SetActive(true);
			btnPlay.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides every model of the active catalogue, and in pro mode the pro icon too, so each
	/// selection branch can then switch on exactly one model.
	/// </summary>
	void MakeAllCarsDisabled(){
		if(PlayerPrefs.GetInt("isPro") == 1){
			proIcon.SetActive(false);
			foreach(GameObject par in carsPro){
				par.SetActive(false);
			}
		}else{
			foreach(GameObject par in cars){
				par.SetActive(false);
			}
		}
	}
}

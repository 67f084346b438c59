using UnityEngine;

public class FuelButtonControl : MonoBehaviour {

	public GameObject fuelMenu;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		fuelMenu.SetActive(true);
	}
}

/*
 * Keeps area 2's cars parked while the area is inactive. Start records each car's starting
 * position and local rotation. Every frame, Update either snaps the cars back there and
 * deactivates them, or reactivates them when AreasControl.area2Active is true.
 */
using UnityEngine;

public class Area2Controller : MonoBehaviour {

	public GameObject[] cars;
	public Vector3[] carFirstPos;
	public Vector3[] carFirstRot;

	// Use this for initialization
	void Start () {
		// These arrays replace any inspector values and are sized to match cars.
		carFirstPos = new Vector3[cars.Length];
		carFirstRot = new Vector3[cars.Length];

		for(int i = 0; i < cars.Length; i++)
		{
			carFirstPos[i] = cars[i].transform.position;
			carFirstRot[i] = cars[i].transform.localEulerAngles;
		}


	}
	
	// Update is called once per frame
	void Update () {

		if(AreasControl.area2Active == false)
		{
			for(int i = 0; i < cars.Length; i++) 
			{
				cars[i].transform.position = carFirstPos[i];
				cars[i].transform.localEulerAngles = carFirstRot[i];
				cars[i].SetActive(false);

			}
		}


		else
		{
			for(int i = 0; i < cars.Length; i++)
			{
				cars[i].SetActive(true);
			}
		}
	
	}
}

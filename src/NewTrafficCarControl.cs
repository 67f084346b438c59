/*
 * Drives a traffic car straight ahead and spins its wheels, both gated by MissionSystem's static
 * moveCars and isCrashed flags.
 */
using UnityEngine;

public class NewTrafficCarControl : MonoBehaviour {

	public float speed;
	public GameObject[] tires;
	public bool canRotate;
	
	/// <summary>
	/// Places the car at a fixed height of 1.277 and sets its speed to 8 units per second,
	/// overriding any Inspector value.
	/// </summary>
	void Start () {
		canRotate = true;
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, 1.277f, gameObject.transform.position.z);
		speed = 8;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Translate moves the car along its own forward axis, so it keeps the heading it was
		// placed with.
		if(MissionSystem.moveCars == true){
			gameObject.transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
		
		
		// Wheels spin at 550 degrees per second about local x until a crash. An object named
		// TRF_Truck spins eight tires and any other spins four, so tires needs that many entries.
		if(MissionSystem.isCrashed == false && canRotate == true){
			tires[0].transform.Rotate(new Vector3(Time.deltaTime*550, 0,0));
			tires[1].transform.Rotate(new Vector3(Time.deltaTime*550, 0,0));
			tires[2].transform.Rotate(new Vector3(Time.deltaTime*550, 0,0));
			tires[3].transform.Rotate(new Vector3(Time.deltaTime*550, 0,0));
			
			if(gameObject.transform.name == "TRF_Truck")
			{
				tires[4].transform.Rotate(new Vector3(Time.deltaTime*550, 0,0));
				tires[5].transform.Rotate(new Vector3(Time.deltaTime*550, 0,0));
				tires[6].transform.Rotate(new Vector3(Time.deltaTime*550, 0,0));
				tires[7].transform.Rotate(new Vector3(Time.deltaTime*550, 0,0));
			}
		}
		
	}
}

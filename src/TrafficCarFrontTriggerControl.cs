/*
 * Front trigger of a traffic car that drives its parent's NewTrafficCarControl. Entering a ZZCar,
 * PlayerTrigger or StreetLights sets the parent's speed to 0 and stops its rotation. Leaving one
 * restores speed 8 and rotation. Touching the Destroyer removes the whole parent car.
 */
using UnityEngine;

public class TrafficCarFrontTriggerControl : MonoBehaviour {
	
	public GameObject parentObject;

	void Start () {
		// The parent is taken from the hierarchy at start, replacing any value set in the
		// inspector.
		parentObject = gameObject.transform.parent.gameObject;
	}
	
	void Update () {

	}
	
	void OnTriggerEnter(Collider c){
		
		if(c.gameObject.tag == "ZZCar" || c.gameObject.name == "PlayerTrigger" || c.gameObject.name == "StreetLights"){
			
			parentObject.GetComponent<NewTrafficCarControl>().speed = 0f;
			parentObject.GetComponent<NewTrafficCarControl>().canRotate = false;
		}
		if(c.gameObject.name == "Destroyer"){
			Destroy(parentObject);
			
		}
	}
	
	void OnTriggerExit(Collider c){

		if(c.gameObject.tag == "ZZCar" || c.gameObject.name == "PlayerTrigger" || c.gameObject.name == "StreetLights"){
			
			parentObject.GetComponent<NewTrafficCarControl>().speed = 8f;
			parentObject.GetComponent<NewTrafficCarControl>().canRotate = true;
			
		}
	}
}

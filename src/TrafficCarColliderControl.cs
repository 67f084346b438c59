/*
 * When this car's trigger meets an object tagged ZZRoadClosed, collisions between this car's
 * collider and that object are turned off.
 */
using UnityEngine;

public class TrafficCarColliderControl : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}

	void OnTriggerEnter(Collider c){

		if(c.gameObject.tag == "ZZRoadClosed"){
			Physics.IgnoreCollision(gameObject.transform.collider, c);
		}
	}
}

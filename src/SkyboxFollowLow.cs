/*
 * Keeps this skybox above the object tagged car at a lower fixed height; the quality flag never
 * deactivates it.
 */
using UnityEngine;

public class SkyboxFollowLow : MonoBehaviour {
	
	public GameObject car7;

	void Start () {
	}
	
	void Update () {
		
		if (car7 == null) {
			car7 = GameObject.FindGameObjectWithTag("car");
		}
		
		else {
			gameObject.transform.position = new Vector3(car7.transform.position.x,17.5f, car7.transform.position.z);

		} 
		
	}
}

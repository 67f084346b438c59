/*
 * Keeps this skybox above the object tagged car at a fixed height, searching each frame until a
 * car exists, and deactivates itself once qualityLow is 1.
 */
using UnityEngine;

public class SkyboxFollow : MonoBehaviour {
	
	public GameObject car7;

	void Start () {
	}
	
	void Update () {
		
		if (car7 == null) {
			car7 = GameObject.FindGameObjectWithTag("car");
		}
		
		else {
			gameObject.transform.position = new Vector3(car7.transform.position.x,99.48949f, car7.transform.position.z);
		} 

		if (PlayerPrefs.GetInt ("qualityLow") == 1) {
			gameObject.SetActive(false);
		}


	}
}

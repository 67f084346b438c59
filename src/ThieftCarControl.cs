/*
 * Moves this object forward along its own axis at 7 units per second.
 */
using UnityEngine;

public class ThieftCarControl : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
		
		gameObject.transform.Translate (Vector3.forward * Time.deltaTime * 7);
		
	}
}

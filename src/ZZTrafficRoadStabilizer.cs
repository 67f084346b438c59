/*
 * Hides this marker's renderer and stores the turnEnd object's world position and local Euler
 * angles at start, for cars entering it to snap onto.
 */
using UnityEngine;

public class ZZTrafficRoadStabilizer : MonoBehaviour {
    public GameObject turnEnd;
    public Vector3 finalRotation;
    public Vector3 finalPosition;

	void Start () {
        gameObject.renderer.enabled = false;

        finalPosition = turnEnd.transform.position;
        finalRotation = turnEnd.transform.localEulerAngles;
	}
	
	void Update () {
	
	}
}

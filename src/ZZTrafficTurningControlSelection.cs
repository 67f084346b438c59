/*
 * Only holds a public array of GameObjects named goToNext; it has no behaviour of its own.
 */
using UnityEngine;

public class ZZTrafficTurningControlSelection : MonoBehaviour {

    public GameObject[] goToNext;
	void Start () {
	}
	
	void Update () {
	}
}

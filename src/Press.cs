using UnityEngine;

// On-screen pad or button (gas, brake, gears, camera): isPress is true while it is held.
public class Press : MonoBehaviour {

	public bool isPress;

	// NGUI sends OnPress(true) when the finger goes down on this object and OnPress(false) when it lifts.
	void OnPress (bool pressed) {
		isPress = pressed;
	}
}

using UnityEngine;

// On-screen steering wheel: dragging sideways turns it, letting go puts it straight again.
public class SteeringWheelController : MonoBehaviour {

	public float maximumAngle = 180f;
	private float angle;

	// One pixel of sideways drag turns the wheel one degree, to the right for a drag to the right.
	void OnDrag (Vector2 delta) {
		angle = Mathf.Clamp(angle + delta.x, -maximumAngle, maximumAngle);
		ShowAngle();
	}

	void OnPress (bool pressed) {
		if(!pressed){
			angle = 0;
			ShowAngle();
		}
	}

	// Degrees, positive to the right, within -maximumAngle..maximumAngle.
	public float GetAngle () {
		return angle;
	}

	// NGUI turns clockwise with negative z.
	void ShowAngle () {
		transform.localEulerAngles = new Vector3(0, 0, -angle);
	}
}

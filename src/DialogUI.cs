using UnityEngine;

// A dialog panel: ended is false while the panel is shown and true once it is closed.
public class DialogUI : MonoBehaviour {

	public static bool ended;

	void OnEnable () {
		ended = false;
	}

	void OnDisable () {
		ended = true;
	}

	// A click on the panel closes it.
	void OnClick () {
		gameObject.SetActive(false);
	}
}

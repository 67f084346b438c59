using UnityEngine;

public class LoadingScreenControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads build index 2 at once, so this depends on scene build order.
		Application.LoadLevel(2);
	}
	
	// Update is called once per frame
	void Update () {
	}
}

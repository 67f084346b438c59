using UnityEngine;

public class LevelAnimCamControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs an Animation on the main camera. The clip plays once and stops instead of looping.
		Camera.main.animation.wrapMode = WrapMode.Once;
	}
	
	// Update is called once per frame
	void Update () {
	}
}

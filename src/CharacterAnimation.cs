/*
 * Skips straight to gameplay whenever the animation camera is enabled. Update then lets mission
 * cars move, hides the player model, crossfades to "idle1", sets the level phase to 1, shows the
 * UI root and steering wheel, and disables the camera. EndAnimation performs the same steps.
 */
using UnityEngine;

public class CharacterAnimation : MonoBehaviour {

	public Camera animationCamera;
	public GameObject uiroot;
	public GameObject steeringWheel;
	public GameObject playerModel;
	private int animationPhase;
	private float animTime;

	// Use this for initialization
	void Start () {
		animTime = 5;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(animationCamera.enabled == true)
		{
			MissionSystem.moveCars = true;
			playerModel.SetActive(false);

			gameObject.animation.CrossFade("idle1");

			MissionSystem.currentLevelPhase = 1;

			uiroot.SetActive(true);
			steeringWheel.SetActive(true);

			animationPhase = 0;

			// Turning the camera off means this block runs once until something enables the camera
			// again.
			animationCamera.enabled = false;
		}
	}


	void EndAnimation()
	{
		MissionSystem.moveCars = true;
		playerModel.SetActive(false);
		gameObject.animation.CrossFade("idle1");
		MissionSystem.currentLevelPhase = 1;
		
		uiroot.SetActive(true);
		steeringWheel.SetActive(true);
		
		animationPhase = 0;
		
		animationCamera.enabled = false;
	}
}

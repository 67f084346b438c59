/*
 * Circles the game-over camera around the car tagged "car" and places "GameOverGuy" beside it. The
 * first Update finds the car and puts the camera at height 5, offset 3 on x and z. Later frames
 * look at the car and strafe right, which orbits it.
 */
using UnityEngine;

public class GameOverCameraControl : MonoBehaviour {

	GameObject mainCar;
	public GameObject gameOverGuy;

	public float adjustX;
	public float adjustY;
	public float adjustZ;
	bool animOnce;

	// Use this for initialization
	void Start () {

		// On low quality, the far clip plane drops to 50 and the field of view widens to 80
		// degrees.
		if(PlayerPrefs.GetInt("qualityLow") == 1)
		{
			gameObject.camera.farClipPlane = 50;
			gameObject.camera.fieldOfView = 80;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(mainCar == null)
		{
			mainCar = GameObject.FindGameObjectWithTag("car");
			gameObject.transform.position = new Vector3(mainCar.transform.position.x + 3f, 5f, mainCar.transform.position.z + 3f);
		}

		else
		{
			transform.LookAt(mainCar.transform.position);
			transform.Translate(Vector3.right*Time.deltaTime);
		}


		if(gameOverGuy == null)
		{
			gameOverGuy = GameObject.Find("GameOverGuy");
		}

		else
		{
			// Places the guy at the car position plus the three adjust offsets.
			gameOverGuy.transform.position = mainCar.transform.position + new Vector3(adjustX, adjustY, adjustZ);

			// animOnce makes the looping attack_hand crossfade start only once.
			if(animOnce == false)
			{
				gameOverGuy.animation.wrapMode = WrapMode.Loop;
				gameOverGuy.animation.CrossFade("attack_hand");
				animOnce = true;
			}
		}
	}
}

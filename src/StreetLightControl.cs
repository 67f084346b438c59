/*
 * Cycles a traffic light on two countdowns, swapping which lamp objects are active. At each switch
 * it moves the box collider's center between height 1 (red) and 0 (green).
 */
using UnityEngine;

public class StreetLightControl : MonoBehaviour {

	/// <summary>
	/// redTimer and greenTimer are counted down at runtime; Start saves their starting values,
	/// which reload them after each switch.
	/// </summary>
	public float redTimer;
	public float greenTimer;
	public bool isRed;
	private float redTimerCD;
	private float greenTimerCD;

	public GameObject green1;
	public GameObject green2;
	public GameObject red1;
	public GameObject red2;

	void Start () {
		redTimerCD = redTimer;
		greenTimerCD = greenTimer;
	}
	
	void Update () {

		// While isRed is true the red countdown runs; at zero the red lamps turn on and the state
		// flips. The red lamps therefore stay on for greenTimer seconds and the green ones for
		// redTimer seconds.
		if (isRed == true) {
			redTimer = redTimer - Time.deltaTime;
			if(redTimer <= 0){
				red1.SetActive(true);
				red2.SetActive(true);
				green1.SetActive(false);
				green2.SetActive(false);
				collider.GetComponent<BoxCollider>().center = new Vector3 (0f,1f,0f);
				redTimer = redTimerCD;
				isRed = false;
			}
		}

		else {
			greenTimer = greenTimer - Time.deltaTime;
			if(greenTimer <= 0){
				red1.SetActive(false);
				red2.SetActive(false);
				green1.SetActive(true);
				green2.SetActive(true);
				collider.GetComponent<BoxCollider>().center = new Vector3 (0f,0f,0f);
				isRed = true;
				greenTimer = greenTimerCD;
			}
		}
	}
}

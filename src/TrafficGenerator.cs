/*
 * Spawns random cars from carz at this position on a timer, paused while an object named
 * PointTrigger is inside this trigger. With hardTraffic the first car comes after 15 seconds and
 * then every 5 to 15 seconds. Otherwise the first comes after 25 and then every 10 to 25.
 */
using UnityEngine;

public class TrafficGenerator : MonoBehaviour {

	public bool hardTraffic;


	private float minTime;
	public GameObject[] carz;
	public float generateTimer;
	private float generateTimerCD;
	private bool  canGenerate;
	private GameObject car;
	
	void Start () {
		
		canGenerate = true;
		
		if(hardTraffic){
			minTime = 5;
			generateTimer = 15;
			generateTimerCD = generateTimer;
		}
		
		else{
			generateTimer = 25;
			minTime = 10;
			generateTimerCD = generateTimer;
		}
	}
	
	void Update () {
		
		generateTimer = generateTimer - Time.deltaTime;
		
		// While canGenerate is false the timer keeps falling below zero, so a car spawns on the
		// first frame after PointTrigger leaves.
		if(generateTimer <= 0 & canGenerate){
			car = Instantiate(carz[Random.Range (0, carz.Length)], gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			generateTimer = Random.Range(minTime , generateTimerCD);
		}
	}

	void OnTriggerEnter(Collider c){

		if(c.gameObject.name == "PointTrigger"){
			canGenerate = false;
		}
	}

	void OnTriggerExit(Collider c){
		
		if(c.gameObject.name == "PointTrigger"){
			canGenerate = true;
		}
	}

}

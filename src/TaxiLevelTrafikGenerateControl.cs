/*
 * Spawns cars from the array at this position in round-robin order, starting at a random index.
 * The first car comes after 1 to 14 whole seconds, then one every 15 to 44 seconds; each car is
 * destroyed 70 seconds after spawning.
 */
using UnityEngine;

public class TaxiLevelTrafikGenerateControl : MonoBehaviour {

	public GameObject[] cars;
	public float timer;
	private int carNum;
	private GameObject instance;
	
	void Start () {
		timer = Random.Range (1, 15);
		carNum = Random.Range (0, cars.Length);
	}
	
	void Update () {

		timer -= Time.deltaTime;
		
		if (timer <= 0) {
			
			instance = Instantiate(cars[carNum], transform.position, transform.rotation) as GameObject;
			Destroy (instance, 70);	
			carNum ++;
			
			if(carNum >= cars.Length){
				carNum = 0;
			}
			timer = Random.Range (15 , 45);
			
		}
		
	}
}

/*
 * Animates pedestrians according to their object name, and plays a death animation when a collider
 * tagged ZZCar hits them.
 */
using UnityEngine;

public class PedestrianControl : MonoBehaviour {
	
	bool isDead;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isDead == false)
		{
			// Moving and turning at the same time walks a circle: 1.5 units per second at 10
			// degrees per second gives a radius of about 8.6 units. Runners at 3.5 and 15 circle
			// at about 13.4.
			if(transform.name == "PDRWalking")
			{
				animation.Play("walk");
				gameObject.transform.Translate(Vector3.forward * Time.deltaTime * 1.5f);
				gameObject.transform.localEulerAngles += new Vector3(0, Time.deltaTime * 10, 0);
			}
			if(transform.name == "PDRRunning")
			{
				animation.Play("run");
				gameObject.transform.Translate(Vector3.forward * Time.deltaTime * 3.5f);
				gameObject.transform.localEulerAngles += new Vector3(0, Time.deltaTime * 15, 0);
				
			}
			
			if(transform.name == "PDRFighting_kick")
			{
				animation.Play("attack_kick");
			}
			
			if(transform.name == "PDRFighting_punch")
			{
				animation.Play("attack_hand");
			}
		}
	}
	
	void OnTriggerEnter(Collider c)
	{
		
		if(c.gameObject.tag == "ZZCar")
		{
			// isDead stops all of Update's movement and animation, so the pedestrian stays where
			// it was hit.
			isDead = true;
			animation.Play("death backward");
		}
	}
}

/*
 * Pulses a lens flare by moving its brightness up and down between 0 and a peak. Objects tagged
 * "signal" peak at 0.5 and change at 0.75 per second; all others peak at 0.7 and change at 1 per
 * second.
 */
using UnityEngine;

public class LightBLink : MonoBehaviour {
	
	private bool goUp;
	public LensFlare flare;
	

	// Use this for initialization
	void Start () {
		goUp = true;	

	}
	
	// Update is called once per frame
	void Update () {
		// For example, a signal rises from 0 to 0.5 in about 0.67 seconds. A frame can overshoot
		// either limit slightly before the direction flips.
		if(gameObject.transform.tag == "signal"){ //traffic signals
			if(flare.brightness <= 0){
					goUp = true;			
			}
			if(flare.brightness >= 0.5f){
					goUp = false;			
			}
			if(!goUp){
				flare.brightness -= Time.deltaTime * 0.75f;
			}else{
				flare.brightness += Time.deltaTime * 0.75f;
			}


		}else{
			if(flare.brightness <= 0){
					goUp = true;			
			}
			if(flare.brightness >= 0.7f){
					goUp = false;			
			}
			if(!goUp){
				flare.brightness -= Time.deltaTime;
			}else{
				flare.brightness += Time.deltaTime;
			}	

		}		

	}
}

/*
 * Animates a heartbeat icon during ambulance missions. While MissionSystem.isAmbulance is true, it
 * swaps between the small and big heart sprites every 0.3 seconds; otherwise both stay hidden.
 */
using UnityEngine;

public class HearthSpriteControl : MonoBehaviour {

	float timer;

	public UISprite smallHearth;
	public UISprite bigHearth;

	bool switchHearth;
	// Use this for initialization
	void Start () {
		
		timer = 0.3f;


	}
	
	// Update is called once per frame
	void Update () {

		timer -= Time.deltaTime;

		if(timer <= 0)
		{
			if(MissionSystem.isAmbulance == true)
			{

			if(switchHearth == false)
			{
				smallHearth.enabled = false;
				bigHearth.enabled = true;
				switchHearth = true;
			}

			else
			{
				smallHearth.enabled = true;
				bigHearth.enabled = false;
				switchHearth = false;
			}
				timer = 0.3f;

		}

		else
		{
			// The timer is not reset here, so this branch runs every frame and a new ambulance
			// mission shows the heart on the next frame.
			bigHearth.enabled = false;
			smallHearth.enabled = false;
		}

		}


	}
}

/*
 * Follows the car tagged "car" and points the arrow at the mission trigger. It moves that trigger
 * through three fixed positions as each one is reached. Every entry into "MissionTrigger" advances
 * gameFlow from 0 to 1, 2 and then 3. At 3, further entries change nothing.
 */
using UnityEngine;

public class GameFlow : MonoBehaviour {

	public int gameFlow;
	public GameObject missionTrigger;
	public GameObject arrow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// FindWithTag returns null when nothing has the tag, and null converts to false. In that
		// case nothing is moved.
		if(GameObject.FindWithTag("car") == false)
		{

		}

		else
		{
			// The search runs again here on each frame the car exists.
			gameObject.transform.position = GameObject.FindWithTag("car").transform.position;

			arrow.transform.LookAt(missionTrigger.transform.position);
		}


	
		switch(gameFlow)
		{
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		default:
			break;
		}
	}

	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.name == "MissionTrigger")
		{
			if(gameFlow == 0)
			{
				missionTrigger.transform.position = new Vector3(2.4f, 0f, 197.4f);
				gameFlow = 1;
			}

			else if(gameFlow == 1)
			{
				missionTrigger.transform.position = new Vector3(35f, 0f, 63f);
				gameFlow = 2;
			}

			else if(gameFlow == 2)
			{
				missionTrigger.transform.position = new Vector3(68f, 0f, 4f);
				gameFlow = 3;
			}
		}
	}
}

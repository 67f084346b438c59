/*
 * Moves a traffic car along a looped route by translating its pivot. Its speed is set by trigger
 * zones and its right turns by named road colliders. The trigger stay and exit callbacks set and
 * clear slow-down flags, Update turns those flags into a speed, and a TRF_End collider teleports
 * the pivot back to its start.
 */
using UnityEngine;

public class NewTrafficCarControl2 : MonoBehaviour {
	
	public bool cantMove;
	public bool slowDown;
	public bool slowDown2;
	public bool slowDown3;

	public float speed;
	bool turnLeft;
	bool turnRight;
	bool getAngleOnce;
	
	//store start angle
	public Transform startPos;
	public Vector3 startAngle;
	public GameObject pivotPoint;
	
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
		//move car forward
		pivotPoint.transform.Translate(Vector3.left * Time.deltaTime * speed);
		
		// Speed is chosen after the move above, so a change takes effect on the next frame. The
		// stop zone gives 0, no zone gives 10, the first zone alone gives 8, the first and second
		// give 6, and all three give 2.
		if(cantMove == false){
			
			if(slowDown == false)
			{
				speed = 10;
				
			}
			else
			{
				if(slowDown2 == true)
				{
					if(slowDown3 == true)
					speed = 2;
					else
					speed = 6;
				}
				else
					speed = 8;
			}
			
		}
		else
			speed = 0;
		
		//turn car if needed
		if(turnRight == true)
		{
			// Turns toward an absolute local yaw of 90 at 150 degrees per second and snaps to
			// exactly 90 once there. Unity reports yaw from 0 to 360, so a yaw already at or above
			// 90 snaps at once.
			if(pivotPoint.transform.localEulerAngles.y < 90f)
			{
				pivotPoint.transform.localEulerAngles += new Vector3(0, Time.deltaTime * 150, 0);
			}
			else
			{
				pivotPoint.transform.localEulerAngles = new Vector3(0, 90, 0);
				turnRight = false;
			}
		}
		
	}

	void OnTriggerEnter(Collider c){
		
		// Random.Range(0, 2) returns 0 or 1, so this junction turns right half the time, while
		// Turn_Right always turns.
		if(c.gameObject.name == "Turn_Right_Straight" && Random.Range(0,2) == 1)
		{
			turnRight = true;
		}
		if(c.gameObject.name == "Turn_Right")
		{
			turnRight = true;
		}
		//teleport
		if(c.gameObject.name == "TRF_End")
		{
			// Resets both the position and the yaw, so the car restarts its loop facing the start
			// direction.
			pivotPoint.transform.position = startPos.position;
			pivotPoint.transform.localEulerAngles = startAngle;
		}
	}
	void OnTriggerStay(Collider c){

		// Each zone's flag stays set while the car is inside it, and OnTriggerExit clears it, so
		// speed recovers once the zone is left.
		if(c.gameObject.name == "TRF_CarBackTrigger")
		{
				slowDown = true;

		}
		if(c.gameObject.name == "TRF_CarBackTrigger2")
		{
				slowDown2 = true;
			
		}
		if(c.gameObject.name == "TRF_CarBackTrigger3")
		{
				slowDown3 = true;
			
		}
		if(c.gameObject.name == "TRF_CarBackStopTrigger")
		{
				cantMove = true;
			
		}
	}
	void OnTriggerExit(Collider c){

		if(c.gameObject.name == "TRF_CarBackTrigger")
		{
				slowDown = false;

		}
		if(c.gameObject.name == "TRF_CarBackTrigger2")
		{
				slowDown2 = false;
			
		}
		if(c.gameObject.name == "TRF_CarBackTrigger3")
		{
				slowDown3 = false;
			
		}
		if(c.gameObject.name == "TRF_CarBackStopTrigger")
		{
				cantMove = false;
			
		}
	}
}

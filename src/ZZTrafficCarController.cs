/*
 * Drives a traffic car along its local right axis, choosing its speed each frame from four front
 * sensors and two speed-zone flags. Trigger volumes steer it. Entering a ZZTrafficArea starts it.
 * A ZZTurn switches the sensors off and starts easing the car's rotation toward the turn's target.
 * ZZTurnEnd or ZZStabilize switch the sensors back on, and a stabilizer also snaps position and
 * yaw onto the road. Leaving the traffic area stops the car and returns it to its starting
 * position and rotation.
 */
using UnityEngine;

public class ZZTrafficCarController : MonoBehaviour {
    public GameObject sensor_front_slowLevel1;
    public GameObject sensor_front_slowLevel2;
    public GameObject sensor_front_slowLevel3;
    public GameObject sensor_front_stop;
    public bool canMove ;
    /// <summary>
    /// Units per second; starts at 8 and is reassigned from the sensor checks on every moving
    /// frame.
    /// </summary>
    private float speed ;
    public float calculatedSpeed ;
    public float speedZoneSpeed ;
    private bool inSpeedZone ;
    private bool inSlowZone;

    private bool turning;
    public float rotationSpeed;
    public Vector3 currentRotation;
    public GameObject toRotationObject;

    /// <summary>
    /// Captured in Start and restored when the car leaves the traffic area.
    /// </summary>
    private Vector3 firstPos;
    private Vector3 firstRot;

    /// <summary>
    /// False until the car enters a ZZTrafficArea trigger, so nothing moves before that.
    /// </summary>
    private bool isWorking;

    void Start () {
        firstPos = gameObject.transform.position;
        firstRot = gameObject.transform.localEulerAngles;
        speed = 8;
        currentRotation = gameObject.transform.localEulerAngles;
    }
	
	void Update () {
        if (isWorking) {
            // The move below uses the speed chosen on the previous frame; the sensor checks after
            // it only set the speed for the next frame.
            calculatedSpeed = Time.deltaTime * speed;
            if (canMove) {
                gameObject.transform.Translate(Vector3.right * calculatedSpeed);

                // Sensors are checked from stop down to level 1, and the first one set wins;
                // within it, fast zone, slow zone or normal picks the value. Example: level 2 set
                // in a fast zone gives 6, in a slow zone 2, otherwise 4. With no sensor set the
                // car runs at 14, 4 or 8.
                if (sensor_front_stop.GetComponent<ZZTrafficCar_Sensor_Front_Stop>().stop) {
                    speed = 0f;
                } else if (sensor_front_slowLevel3.GetComponent<ZZTrafficCar_Sensor_Front_Slow_Level3>().slowLevel3) {
                    // If the car is in both zones at once, the fast zone wins because it is tested
                    // first.
                    if (inSpeedZone) {
                        speed = 4f;
                    } else if (inSlowZone) {
                        speed = 2f;
                    } else {
                        speed = 3f;
                    }
                } else if (sensor_front_slowLevel2.GetComponent<ZZTrafficCar_Sensor_Front_Slow_Level2>().slowLevel2) {
                    if (inSpeedZone) {
                        speed = 6f;
                    } else if (inSlowZone) {
                        speed = 2f;
                    } else {
                        speed = 4f;
                    }
                } else if (sensor_front_slowLevel1.GetComponent<ZZTrafficCar_Sensor_Front_Slow_Level1>().slowLevel1) {
                    if (inSpeedZone) {
                        speed = 9f;
                    } else if (inSlowZone) {
                        speed = 3f;
                    } else {
                        speed = 6f;
                    }
                } else {
                    if (inSpeedZone) {
                        speed = 14f;
                    } else if (inSlowZone) {
                        speed = 4f;
                    } 

                    else {
                        speed = 8f;
                    }
                }

                // A turn only progresses while the car is working and canMove is true.
                if (turning) {
                    Turning();
                }
            }
        }
	}

    void Turning() {
        // Lerp by deltaTime times rotationSpeed closes that fraction of the remaining angle each
        // frame, so the rotation approaches the target ever more slowly until a ZZTurnEnd clears
        // turning. Example: rotationSpeed 2 at 50 frames per second closes 4% per frame.
        gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, toRotationObject.transform.rotation, Time.deltaTime * rotationSpeed) ;
    }

    /// <summary>
    /// While off, the sensors receive no trigger events; re-enabling them clears their counts and
    /// flags.
    /// </summary>
    void DisableAllSensors() {
        sensor_front_stop.SetActive(false);
        sensor_front_slowLevel1.SetActive(false);
        sensor_front_slowLevel2.SetActive(false);
        sensor_front_slowLevel3.SetActive(false);
    }

    void EnableAllSensors() {
        sensor_front_stop.SetActive(true);
        sensor_front_slowLevel1.SetActive(true);
        sensor_front_slowLevel2.SetActive(true);
        sensor_front_slowLevel3.SetActive(true);
    }

    void OnTriggerEnter(Collider c) {
        if (c.gameObject.tag == "ZZTurnEnd") {
            EnableAllSensors();
            turning = false;
        }

        if (c.gameObject.name == "ZZSpeedZoneFast") {
            inSpeedZone = true;
        }

        if (c.gameObject.name == "ZZSpeedZoneSlow") {
            inSlowZone = true;
        }

        if (c.gameObject.tag == "ZZTurn") {
            DisableAllSensors();
            // The target is read once on entry, so at a turn with several exits the car takes
            // whichever goToNext that object held at that moment.
            toRotationObject = c.gameObject.GetComponent<ZZTrafficTurningControl>().goToNext;
            turning = true;
        }

        if (c.gameObject.tag == "ZZStabilize") {
            EnableAllSensors();
            // Snaps the car onto the stabilizer's stored end position and copies only the yaw,
            // keeping the current pitch and roll.
            gameObject.transform.position = c.GetComponent<ZZTrafficRoadStabilizer>().finalPosition;
            gameObject.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, c.GetComponent<ZZTrafficRoadStabilizer>().finalRotation.y, transform.localEulerAngles.z);
        }

        if (c.gameObject.tag == "ZZTrafficArea") {
            isWorking = true;
        }
    }

    void OnTriggerExit(Collider c) {
        if (c.gameObject.name == "ZZSpeedZoneFast") {
            inSpeedZone = false;
        }

        if (c.gameObject.name == "ZZSpeedZoneSlow") {
            inSlowZone = false;
        }

        // Leaving the area parks the car at its start until it enters a ZZTrafficArea again.
        if (c.gameObject.tag == "ZZTrafficArea") {
            isWorking = false;
            gameObject.transform.position = firstPos;
            gameObject.transform.localEulerAngles = firstRot;
        }
    }

}

using UnityEngine;

public class ZZTrafficCar_Sensor_Front_Slow_Level3 : MonoBehaviour {

    public bool slowLevel3;
    private int cars;	// ZZ cars inside the sensor

	void Start () {
	}
	
	void Update () {
	
	}

    // While off (in a turn) the sensor hears no exits; back on, it hears the cars still inside enter again.
    void OnEnable() {
        cars = 0;
        slowLevel3 = false;
    }

    void OnTriggerEnter(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            cars++;
            slowLevel3 = true;
        }
    }

    void OnTriggerExit(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            slowLevel3 = --cars > 0;
        }
    }
}

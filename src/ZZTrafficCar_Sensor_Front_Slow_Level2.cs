using UnityEngine;

public class ZZTrafficCar_Sensor_Front_Slow_Level2 : MonoBehaviour {

    public bool slowLevel2;
    private int cars;	// ZZ cars inside the sensor

    void Start () {
	}
	
	void Update () {
	
	}

    // While off (in a turn) the sensor hears no exits; back on, it hears the cars still inside enter again.
    void OnEnable() {
        cars = 0;
        slowLevel2 = false;
    }

    void OnTriggerEnter(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            cars++;
            slowLevel2 = true;
        }
    }

    void OnTriggerExit(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            slowLevel2 = --cars > 0;
        }
    }
}

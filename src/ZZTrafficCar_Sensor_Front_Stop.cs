using UnityEngine;

public class ZZTrafficCar_Sensor_Front_Stop : MonoBehaviour {

    public bool stop ;
    private int cars;	// ZZ cars inside the sensor

	void Start () {
	}
	
	void Update () {
	
	}

    // While off (in a turn) the sensor hears no exits; back on, it hears the cars still inside enter again.
    void OnEnable() {
        cars = 0;
        stop = false;
    }

    void OnTriggerEnter( Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            cars++;
            stop = true;
        }
    }

    void OnTriggerExit( Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            stop = --cars > 0;
        }
    }
}

using UnityEngine;

public class ZZTrafficCar_Sensor_Front_Slow_Level1 : MonoBehaviour {

    public bool slowLevel1;
    private int cars;	// ZZ cars inside the sensor

	void Start () {
	}
	
	void Update () {
	
	}

    // While off (in a turn) the sensor hears no exits; back on, it hears the cars still inside enter again.
    void OnEnable() {
        cars = 0;
        slowLevel1 = false;
    }

    void  OnTriggerEnter( Collider c  ){
        if (c.gameObject.transform.tag == "ZZCar") {
            cars++;
            slowLevel1 = true;
        }
    }

    void OnTriggerExit(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            slowLevel1 = --cars > 0;
        }
    }
}

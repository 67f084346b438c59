using UnityEngine;

public class ZZTrafficCar_Sensor_Front_Stop : MonoBehaviour {

    public bool stop ;

	void Start () {
	}
	
	void Update () {
	
	}

    void OnTriggerEnter( Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            stop = true;
        }
    }

    void OnTriggerExit( Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            stop = false;
        }
    }
}

using UnityEngine;

public class ZZTrafficCar_Sensor_Front_Slow_Level2 : MonoBehaviour {

    public bool slowLevel2;

    void Start () {
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            slowLevel2 = true;
        }
    }

    void OnTriggerExit(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            slowLevel2 = false;
        }
    }
}

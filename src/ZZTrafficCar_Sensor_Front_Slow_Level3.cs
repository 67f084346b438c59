using UnityEngine;

public class ZZTrafficCar_Sensor_Front_Slow_Level3 : MonoBehaviour {

    public bool slowLevel3;

	void Start () {
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            slowLevel3 = true;
        }
    }

    void OnTriggerExit(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            slowLevel3 = false;
        }
    }
}

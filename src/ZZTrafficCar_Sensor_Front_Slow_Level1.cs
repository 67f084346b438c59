using UnityEngine;

public class ZZTrafficCar_Sensor_Front_Slow_Level1 : MonoBehaviour {

    public bool slowLevel1;

	void Start () {
	}
	
	void Update () {
	
	}

    void  OnTriggerEnter( Collider c  ){
        if (c.gameObject.transform.tag == "ZZCar") {
            slowLevel1 = true;
        }
    }

    void OnTriggerExit(Collider c) {
        if (c.gameObject.transform.tag == "ZZCar") {
            slowLevel1 = false;
        }
    }
}

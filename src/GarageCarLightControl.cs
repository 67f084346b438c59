using UnityEngine;

public class GarageCarLightControl : MonoBehaviour {

	public Light frontLightLeft;
	public Light frontLightRight;
	public float maxIndensity;
	float curretnIndensity;
	bool moveUp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

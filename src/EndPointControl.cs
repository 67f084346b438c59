using UnityEngine;

public class EndPointControl : MonoBehaviour {

	public Transform startPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.tag == "ZZCar")
		{
		}
	}
}

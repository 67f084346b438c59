using UnityEngine;

public class GaragePlatformControl : MonoBehaviour {

	public int rotateSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update (){

		if(Input.GetMouseButton(0) == false)
			{
					gameObject.transform.localEulerAngles += new Vector3(0f, Time.deltaTime*rotateSpeed, 0f);
				}

	}

}

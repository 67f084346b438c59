using UnityEngine;

public class LevelAnimMoveCars : MonoBehaviour {

	public int moveDir; //  0 => nothing    1=> move forward   -1=> move backward

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(moveDir == 1){
			// Moves along world Z at 3 units per second. Any moveDir other than 1 or -1 leaves the
			// object still.
			gameObject.transform.position += new Vector3 (0,0,Time.deltaTime * 3);
		}else if(moveDir == -1){
			gameObject.transform.position -= new Vector3 (0,0,Time.deltaTime * 3);
		}
	}
}

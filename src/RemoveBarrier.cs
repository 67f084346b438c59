using UnityEngine;

public class RemoveBarrier : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(gameObject.activeSelf && MissionSystem.currentLevel == 9){
			gameObject.SetActive(false);
		}
	}
}

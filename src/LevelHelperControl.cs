using UnityEngine;

public class LevelHelperControl : MonoBehaviour {

	public GameObject hospitalBuilding;
	private int currentLevel;

	// Use this for initialization
	void Start () {
		currentLevel = PlayerPrefs.GetInt("currentLevel");

		// Only missions 1, 3 and 8 activate the hospital. It is never deactivated here, so other
		// missions keep its scene state.
		if(currentLevel == 0){
			//nothing to do in this mission
		}else if(currentLevel == 1){
			hospitalBuilding.SetActive(true);
		}else if(currentLevel == 2){
			//nothing to do in this mission
		}else if(currentLevel == 3){
			hospitalBuilding.SetActive(true);
		}else if(currentLevel == 4){
			//nothing to do in this mission
		}else if(currentLevel == 5){
			//nothing to do in this mission
		}
		else if(currentLevel == 6){
			//nothing to do in this mission
		}
		else if(currentLevel == 7){
			//nothing to do in this mission
		}
		else if(currentLevel == 8){
			hospitalBuilding.SetActive(true);
		}
		else if(currentLevel == 9){
			//nothing to do in this mission
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}

using UnityEngine;

public class DontDestroyObjectOnLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if(GameObject.FindGameObjectsWithTag("ZZMusic").Length > 1)
		{
			Destroy(gameObject);
		}

		if(PlayerPrefs.GetInt("music") == 1)
		{
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);


	}
	
	// Update is called once per frame
	void Update () {

		if(Application.loadedLevelName == "04NewCityLow" || Application.loadedLevelName == "04NewCityLowPro")

		{
			Destroy(gameObject);
		}
	
	}
}

/*
 * Sends screen views to Google Analytics through the assigned GoogleAnalyticsV3 component. Start
 * reads the scene name and starts a session only in the main menu. Update logs a screen every 10
 * seconds, or every 20 seconds in the city level with the mission level and car appended. Quitting
 * saves preferences and stops the session.
 */
using UnityEngine;

public class AnalyticsControl : MonoBehaviour {


	string levelName;
	int totalMoney;

	public GoogleAnalyticsV3 googleAnalytics;

	// Use this for initialization
	void Start () {
		googleAnalytics.bundleVersion = "1.4";
		googleAnalytics.androidTrackingCode = "UA-XXXXXXXX-X";

		levelName = Application.loadedLevelName;
		totalMoney = PlayerPrefs.GetInt("totalMoney");



		if(levelName == "00MainMenu")
		{
			googleAnalytics.StartSession();
		}

		// Starting at zero makes the first Update log at once.
		timer = 0f;
	}

	float timer;
	// Update is called once per frame
	void Update () {
	
		timer -= Time.deltaTime;

		if(timer <= 0f)
		{
			if(Application.loadedLevelName == "04NewCityLow")
			{
				string ctrl, qs;
				int car = PlayerPrefs.GetInt("selectedCar");

				if(PlayerPrefs.GetInt("control") == 1)
				{
					ctrl = "acc";
				}
				else
				{
					ctrl = "whl";
				}

				if(PlayerPrefs.GetInt("qualityLow") == 1)
				{
					qs = "L";
				}
				else
				{
					qs = "H";
				}
				// For example, level 3 with car 2 logs "04NewCityLow/Lvl: 3/C: 2".
				googleAnalytics.LogScreen(levelName + "/Lvl: " + MissionSystem.currentLevel + "/C: " + car);
				timer = 20;
			}

			else
			{
				googleAnalytics.LogScreen(levelName);
				timer = 10;
			}
		}
	}

	void OnApplicationQuit()
	{
		PlayerPrefs.Save();
		googleAnalytics.StopSession();
	}
}

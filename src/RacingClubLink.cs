/*
 * Opens app store listing pages through Application.OpenURL, one fixed page per public method.
 */
using UnityEngine;

public class RacingClubLink : MonoBehaviour {

	public void OpenRacingClub(){
		Application.OpenURL("market://details?id=com.cymevan.racing.club");
	}
	
	public void OpenCityDriving2(){
		Application.OpenURL("market://details?id=com.cymevan.city.driving2");
	}
}

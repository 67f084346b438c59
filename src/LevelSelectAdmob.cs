using UnityEngine;

public class LevelSelectAdmob : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		// The banner is shown at the top centre unless disableAds is exactly 1.
		if(PlayerPrefs.GetInt("disableAds") != 1){
			AdMobAndroid.createBanner( "YOUR_ADMOB_AD_UNIT_ID", AdMobAndroidAd.phone_320x50, AdMobAdPlacement.TopCenter );
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	

}

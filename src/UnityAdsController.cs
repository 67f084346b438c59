/*
 * Survives scene loads, initialises ads where supported, and sends scene 0 on to the main menu
 * after half a second. It shows an ad whenever one is ready and the timer has run out, unless the
 * noads preference is 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAdsController : MonoBehaviour {
	public float checkTimer = 2.0f;
    void Awake() {
        DontDestroyOnLoad(transform.gameObject);
        if (Advertisement.isSupported) {
          Advertisement.allowPrecache = true;
          Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        } else {
        }
    }
	
    void Update () {
		checkTimer -=Time.deltaTime;
		if(Application.loadedLevel == 0){
			StartCoroutine("FirstTimer");
		}
        if (PlayerPrefs.GetInt ("noads") != 1 && checkTimer <= 0f) {
     		if (Advertisement.isReady ("defaultVideoAndPictureZone")) {
                	Advertisement.Show ("defaultVideoAndPictureZone", new ShowOptions {
                    pause = true, resultCallback = result => {
						// After each ad, whatever its result, the next attempt waits about 500
						// seconds; the first waits 2.
						checkTimer = 500f;
                    }
                });
        	}
		}
    }

    private IEnumerator FirstTimer(){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("00MainMenu");
		StopCoroutine("FirstTimer");
	}
}

/*
 * Fills two level-select labels from the language JSON resource named by the "assetString"
 * preference. It reads the free_money and watch_video_static keys.
 */
using UnityEngine;
using SimpleJSON;

public class FreeMoneyControl : MonoBehaviour {

	public UILabel lblFreeMoney;
	public UILabel lblWatchVideo;
	string assetString;
	
	// Use this for initialization
	void Start () {
		assetString = PlayerPrefs.GetString("assetString");
		TextAsset json = (TextAsset)Resources.Load(assetString, typeof(TextAsset));
		// Prefixing "" turns the JSON node into a string.
		lblFreeMoney.text = "" + JSON.Parse(json.text)["LevelSelect"]["free_money"];
		lblWatchVideo.text = "" + JSON.Parse(json.text)["LevelSelect"]["watch_video_static"];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

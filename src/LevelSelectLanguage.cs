/*
 * Localizes the level-select screen. Start loads the JSON text resource named by the "assetString"
 * preference and fills the static labels from its "LevelSelect" and "General" sections. Each frame
 * Update rewrites the mission title from LevelSelectControl.currentMission. Missions 10 to 12 get
 * hard-coded titles, in Turkish or English only.
 */
using UnityEngine;
using SimpleJSON;

public class LevelSelectLanguage : MonoBehaviour {

	public UILabel levelTitle;
	public UILabel lblSelectMission;
	public UILabel lblChangeMission;
	public UILabel lblAddMoney;
	public UILabel lblFreeMoney;
	public UILabel lblWatchVideo;
	public UILabel lblScore;
	/// <summary>
	/// Static, so the localized "username_static" text is readable from other scripts after this
	/// Start has run.
	/// </summary>
	public static string username;
	public UILabel lblUsername;
	public UILabel lblPopupFreeMoney;
	public UILabel lblLoading;
	public UILabel lblBack;
	public UILabel lblAvatarUsername;
	public UILabel lblAvatarOkey;
	public UILabel lblAvatarAvatar;
	private string assetString;
	private TextAsset txt;
	// Use this for initialization
	void Start () {
		// Here a "qualityLow" of 1 selects quality level 1.
		if(PlayerPrefs.GetInt("qualityLow") == 1){
			QualitySettings.SetQualityLevel(1);
		}

		assetString = PlayerPrefs.GetString("assetString");
		// The resource must exist under this exact name, such as "English"; otherwise txt is null
		// and the txt.text reads below throw.
		txt = (TextAsset)Resources.Load(assetString, typeof(TextAsset));
		lblSelectMission.text = ""+JSON.Parse(txt.text)["LevelSelect"]["select_mission"];
		lblChangeMission.text = ""+JSON.Parse(txt.text)["LevelSelect"]["change_mission"];
		lblAddMoney.text = ""+JSON.Parse(txt.text)["LevelSelect"]["add_money_static"];
		lblFreeMoney.text = ""+JSON.Parse(txt.text)["LevelSelect"]["free_money"];
		lblWatchVideo.text = ""+JSON.Parse(txt.text)["LevelSelect"]["watch_video_static"];
		lblScore.text = ""+JSON.Parse(txt.text)["LevelSelect"]["score_static"];
		lblPopupFreeMoney.text = ""+JSON.Parse(txt.text)["LevelSelect"]["free_money"];
		username = JSON.Parse(txt.text)["General"]["username_static"];
		lblLoading.text = ""+JSON.Parse(txt.text)["General"]["loading"];
		lblAvatarAvatar.text = ""+JSON.Parse(txt.text)["General"]["avatar_static"];
		lblAvatarUsername.text = ""+JSON.Parse(txt.text)["General"]["username_static"];
		lblAvatarOkey.text = ""+JSON.Parse(txt.text)["General"]["okey"];
		lblBack.text = ""+JSON.Parse(txt.text)["General"]["back_static"];
		// An empty or missing stored username shows the localized default name instead.
		if(PlayerPrefs.GetString("username").Length < 1){
			lblUsername.text = ""+JSON.Parse(txt.text)["General"]["username_default"];
		}else{
			lblUsername.text = ""+PlayerPrefs.GetString("username");
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Mission keys are 1-based: currentMission 0 reads "mission_1".
		levelTitle.text = ""+JSON.Parse(txt.text)["LevelSelect"]["mission_"+(LevelSelectControl.currentMission + 1)];

		// For missions 10 to 12 this overwrites the JSON title set just above. Any language other
		// than Turkish gets the English text.
		if(LevelSelectControl.currentMission == 10){
			if(assetString == "Turkish"){
				levelTitle.text = "OTOBÜS GÖREVİ";
			}else{
				levelTitle.text = "BUS MISSION";
			}
		}else if(LevelSelectControl.currentMission == 11){
			if(assetString == "Turkish"){
				levelTitle.text = "POLİS GÖREVİ";
			}else{
				levelTitle.text = "CHASE MISSION";
			}
		}else if(LevelSelectControl.currentMission == 12){
			if(assetString == "Turkish"){
				levelTitle.text = "TAKSİ GÖREVİ";
			}else{
				levelTitle.text = "TAXI MISSION";
			}
		}
	}
}

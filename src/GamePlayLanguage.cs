/*
 * Localizes the gameplay screen's labels from the JSON resource named by the "assetString"
 * preference. Every key comes from the "GamePlay" section. Several labels share a key: both
 * play-again labels and the pause restart label use play_again, and all three main-menu labels use
 * main_menu.
 */
using UnityEngine;
using SimpleJSON;

public class GamePlayLanguage : MonoBehaviour {


	public UILabel lblPlayAgain;
	public UILabel lblPlayAgain2;
	public UILabel lblSelectMission;
	public UILabel lblSelectMission2;
	public UILabel lblMainMenu;
	public UILabel lblMainMenu2;
	public UILabel lblContinuePause;
	public UILabel lblrestartPause;
	public UILabel lblMainMenuPause;
	public UILabel lblMissionFailed;
	public UILabel lblScore;
	public UILabel lblTime;
	public UILabel lblMoney;
	public UILabel lblTotalMoney;
	string assetString;

	// Use this for initialization
	void Start () {
		
		assetString = PlayerPrefs.GetString("assetString");
		// Resources.Load finds a TextAsset under a Resources folder by this name, without a file
		// extension.
		TextAsset json = (TextAsset)Resources.Load(assetString, typeof(TextAsset));
		// Each line parses the whole text again; every parse gives the same tree.
		lblPlayAgain.text = "" + JSON.Parse(json.text)["GamePlay"]["play_again"];
		lblPlayAgain2.text = "" + JSON.Parse(json.text)["GamePlay"]["play_again"];
		lblSelectMission.text = "" + JSON.Parse(json.text)["GamePlay"]["select_mission"];
		lblSelectMission2.text = "" + JSON.Parse(json.text)["GamePlay"]["select_mission"];
		lblMainMenu.text = "" + JSON.Parse(json.text)["GamePlay"]["main_menu"];
		lblMainMenu2.text = "" + JSON.Parse(json.text)["GamePlay"]["main_menu"];
		lblContinuePause.text = "" + JSON.Parse(json.text)["GamePlay"]["continue"];
		// The pause restart label reuses play_again rather than its own key.
		lblrestartPause.text = "" + JSON.Parse(json.text)["GamePlay"]["play_again"];
		lblMainMenuPause.text = "" + JSON.Parse(json.text)["GamePlay"]["main_menu"];
		// The remaining labels read mission_failed, score, time, money and total_money in turn.
		lblMissionFailed.text = "" + JSON.Parse(json.text)["GamePlay"]["mission_failed"];
		lblScore.text = "" + JSON.Parse(json.text)["GamePlay"]["score"];
		lblTime.text = "" + JSON.Parse(json.text)["GamePlay"]["time"];
		lblMoney.text = "" + JSON.Parse(json.text)["GamePlay"]["money"];
		lblTotalMoney.text = "" + JSON.Parse(json.text)["GamePlay"]["total_money"];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

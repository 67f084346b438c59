/*
 * Renders the level-select screen from two static indices, currentMission and currentAvatar, which
 * LevelSelectButtonControl changes on click. Start resets the mission to the first one, loads the
 * saved avatar, name and money, and raises the scores of missions 10-13 to at least 1. Update
 * re-reads PlayerPrefs every frame to set the mission picture, displayed score and lock state. It
 * publishes the lock state through the static canGoMission, which the button handler checks before
 * loading a mission.
 */
using UnityEngine;

public class LevelSelectControl : MonoBehaviour {

	public static int currentMission;
	public static int currentAvatar;
	
	// Use this for initialization
	void Start () {
		// Always starts at index 0 regardless of anything saved; the saved currentLevel is reset
		// to match further down.
		currentMission = 0;
		// The index saved by the avatar button; it reads as 0 when nothing was ever saved.
		currentAvatar = PlayerPrefs.GetInt("avatar");
		// An absent or empty saved name falls back to LevelSelectLanguage.username.
		if(PlayerPrefs.GetString("username").Length < 1){
			lblUsername.text = LevelSelectLanguage.username;
		}else{
			lblUsername.text = PlayerPrefs.GetString("username");
		}
		// Raising these four scores to 1 makes indices 10, 11 and 12 start unlocked, because
		// mission n unlocks on level{n}Score. Those missions also never display a score of 0 or
		// below. Existing positive scores are left as they are.
		if(PlayerPrefs.GetInt("level10Score") <= 0){
			PlayerPrefs.SetInt("level10Score", 1);
		}
		if(PlayerPrefs.GetInt("level11Score") <= 0){
			PlayerPrefs.SetInt("level11Score", 1);
		}
		if(PlayerPrefs.GetInt("level12Score") <= 0){
			PlayerPrefs.SetInt("level12Score", 1);
		}
		if(PlayerPrefs.GetInt("level13Score") <= 0){
			PlayerPrefs.SetInt("level13Score", 1);
		}
		// Keeps the saved level in step with the reset index; the Next button writes it again on
		// each change.
		PlayerPrefs.SetInt("currentLevel", 0);
		lblMoneyDynamic.text = "" + PlayerPrefs.GetInt("totalMoney");
		
	}
	
	public UISprite missionImage;
	public UISprite avatarImage;
	public UISprite avatarImageInSetting;
	public UILabel lblScoreStatic;
	public UILabel lblScoreDynamic;
	public UILabel lblMoneyDynamic;
	public UILabel lblMissionTitle;
	public UILabel lblUsername;
	public UISprite stars;
	public GameObject sprtLock;
	public UIButton selectMission;
	/// <summary>
	/// Written every frame by Update and read by LevelSelectButtonControl.OnClick. True means the
	/// mission at currentMission may be started.
	/// </summary>
	public static bool canGoMission;
	public UISprite sprtSelectMission;
	
	// Update is called once per frame
	void Update () {
		
		// Mission index n shows sprite Bölüm-(n+1) and the score stored under level(n+1)Score. It
		// is unlocked when the previous mission's score, level{n}Score, is above 0; e.g. index 3
		// shows level4Score and opens only if level3Score > 0. Index 0 has no prerequisite. An
		// index outside 0-12 matches no branch and keeps the previous frame's picture, score and
		// lock state.
		if (currentMission == 0) {
			missionImage.spriteName = "Bölüm-1";
			canGoMission = true;
			selectMission.enabled = true;
			sprtLock.SetActive(false);
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level1Score");
			sprtSelectMission.spriteName = "Görevi-Seç";
		}else if (currentMission == 1) {
			missionImage.spriteName = "Bölüm-2";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level2Score");
			if(PlayerPrefs.GetInt("level1Score") > 0){
				selectMission.enabled = true;
				canGoMission = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				// In the locked state the button component is disabled, the lock sprite is shown
				// and the button sprite is swapped. Both input and appearance therefore block
				// starting the mission.
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 2) {
			missionImage.spriteName = "Bölüm-3";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level3Score");
			if(PlayerPrefs.GetInt("level2Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 3) {
			missionImage.spriteName = "Bölüm-4";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level4Score");
			if(PlayerPrefs.GetInt("level3Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 4) {
			missionImage.spriteName = "Bölüm-5";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level5Score");
			if(PlayerPrefs.GetInt("level4Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 5) {
			missionImage.spriteName = "Bölüm-6";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level6Score");
			if(PlayerPrefs.GetInt("level5Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 6) {
			missionImage.spriteName = "Bölüm-7";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level7Score");
			if(PlayerPrefs.GetInt("level6Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 7) {
			missionImage.spriteName = "Bölüm-8";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level8Score");
			if(PlayerPrefs.GetInt("level7Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 8) {
			missionImage.spriteName = "Bölüm-9";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level9Score");
			if(PlayerPrefs.GetInt("level8Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 9) {
			missionImage.spriteName = "Bölüm-10";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level10Score");
			if(PlayerPrefs.GetInt("level9Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 10) {
			missionImage.spriteName = "Bölüm-11";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level11Score");
			if(PlayerPrefs.GetInt("level10Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 11) {
			missionImage.spriteName = "Bölüm-12";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level12Score");
			if(PlayerPrefs.GetInt("level11Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}else if (currentMission == 12) {
			// Index 12 is reachable only in pro mode, where the Next button wraps after 12.
			missionImage.spriteName = "Bölüm-13";
			lblScoreDynamic.text = "" + PlayerPrefs.GetInt("level13Score");
			if(PlayerPrefs.GetInt("level12Score") > 0){
				canGoMission = true;
				selectMission.enabled = true;
				sprtLock.SetActive(false);
				sprtSelectMission.spriteName = "Görevi-Seç";
			}else{
				canGoMission = false;
				selectMission.enabled = false;
				sprtLock.SetActive(true);
				sprtSelectMission.spriteName = "Ayarlar";
			}
		}
		
		// Avatar index k selects sprite Avatar-(k+1) on both the main and the settings image; e.g.
		// index 11 gives Avatar-12. Any index outside 0-11 matches no test and leaves both sprites
		// unchanged.
		if (currentAvatar == 0) {
			avatarImage.spriteName = "Avatar-1";
			avatarImageInSetting.spriteName = "Avatar-1";
		}
		if (currentAvatar == 1) {
			avatarImage.spriteName = "Avatar-2";
			avatarImageInSetting.spriteName = "Avatar-2";
		}
		if (currentAvatar == 2) {
			avatarImage.spriteName = "Avatar-3";
			avatarImageInSetting.spriteName = "Avatar-3";
		}
		if (currentAvatar == 3) {
			avatarImage.spriteName = "Avatar-4";
			avatarImageInSetting.spriteName = "Avatar-4";
		}
		if (currentAvatar == 4) {
			avatarImage.spriteName = "Avatar-5";
			avatarImageInSetting.spriteName = "Avatar-5";
		}
		if (currentAvatar == 5) {
			avatarImage.spriteName = "Avatar-6";
			avatarImageInSetting.spriteName = "Avatar-6";
		}
		if (currentAvatar == 6) {
			avatarImage.spriteName = "Avatar-7";
			avatarImageInSetting.spriteName = "Avatar-7";
		}
		if (currentAvatar == 7) {
			avatarImage.spriteName = "Avatar-8";
			avatarImageInSetting.spriteName = "Avatar-8";
		}
		if (currentAvatar == 8) {
			avatarImage.spriteName = "Avatar-9";
			avatarImageInSetting.spriteName = "Avatar-9";
		}
		if (currentAvatar == 9) {
			avatarImage.spriteName = "Avatar-10";
			avatarImageInSetting.spriteName = "Avatar-10";
		}
		if (currentAvatar == 10) {
			avatarImage.spriteName = "Avatar-11";
			avatarImageInSetting.spriteName = "Avatar-11";
		}
		if (currentAvatar == 11) {
			avatarImage.spriteName = "Avatar-12";
			avatarImageInSetting.spriteName = "Avatar-12";
		}
		
	}
}

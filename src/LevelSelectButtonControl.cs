/*
 * Handles the level-select buttons and a hidden touch sequence. OnClick dispatches on the name of
 * the object under the NGUI camera. It changes the static mission and avatar indices that
 * LevelSelectControl renders, and starts an asynchronous scene load when an unlocked mission is
 * chosen. Update drives the loading bar from the shared AsyncOperation. It also counts frames with
 * 5, 4, 3, 2, 1 and then 5 touches within a time window, and finishing that sequence rewrites
 * saved progress and reloads the scene.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectButtonControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Seconds of active sequence time allowed. It is set only here, so it is not renewed when
		// a sequence starts again.
		timerForTouch = 30.0f;
		canCheat = false;
		oneTouch = 0;
		twoTouch = 0;
		threeTouch = 0;
		fourTouch = 0;
		fiveTouch1 = 0;
		fiveTouch2 = 0;
	}
	
	public GameObject avatarMenu;
	public UILabel lblUsernameInput;
	public UILabel lblUsername;
	public GameObject loadingPage;
	public UISprite loadingBar;
	private float loadingBarScale = 435.0f;
	private bool isLoading;
	private bool canCheat;
	private float timerForTouch;
	private int fiveTouch1;
	private int fiveTouch2;
	private int fourTouch;
	private int threeTouch;
	private int twoTouch;
	private int oneTouch;
	
	// Update is called once per frame
	void Update () {
		if(isLoading){
			// The offset runs from -435 at progress 0 to 0 at progress 1, e.g. -217.5 at progress
			// 0.5. async is already set when this runs, because StartCoroutine executes the
			// coroutine up to its first yield inside OnClick.
			loadingBar.rightAnchor.Set(1, -loadingBarScale + async.progress*loadingBarScale);
		}
		
		if(Input.touchCount >= 5){
			canCheat = true;
		}
		
		// The counters count frames, not gestures: three frames with five fingers down already
		// satisfy fiveTouch1. Each stage advances only after the previous counter reaches 3, and
		// the counters are not reset when the window expires.
		if(canCheat){
			if(Input.touchCount == 5){
				fiveTouch1 ++;
			}
			if(fiveTouch1 >= 3 && Input.touchCount == 4){
				fourTouch ++;
			}
			if(fourTouch >= 3 && Input.touchCount == 3){
				threeTouch ++;
			}
			if(threeTouch >= 3 && Input.touchCount == 2){
				twoTouch ++;
			}
			if(twoTouch >= 3 && Input.touchCount == 1){
				oneTouch ++;
			}
			if(oneTouch >= 3 && Input.touchCount == 5){
				fiveTouch2 ++;
			}
			// Sets totalMoney, sets car1-car12 to 1 (car13-car16 too when isPro is 1) and sets
			// level1Score-level10Score to 1. It then saves and reloads the scene, so Start methods
			// read the new values.
			if(fiveTouch2 >= 3 ){
				PlayerPrefs.SetInt("totalMoney", 5000000);
				PlayerPrefs.SetString("KING OF THE CITY", lblUsernameInput.text);
				PlayerPrefs.SetInt("car1", 1);
				PlayerPrefs.SetInt("car2", 1);
				PlayerPrefs.SetInt("car3", 1);
				PlayerPrefs.SetInt("car4", 1);
				PlayerPrefs.SetInt("car5", 1);
				PlayerPrefs.SetInt("car6", 1);
				PlayerPrefs.SetInt("car7", 1);
				PlayerPrefs.SetInt("car8", 1);
				PlayerPrefs.SetInt("car9", 1);
				PlayerPrefs.SetInt("car10", 1);
				PlayerPrefs.SetInt("car11", 1);
				PlayerPrefs.SetInt("car12", 1);
				if(PlayerPrefs.GetInt("isPro") == 1){
					PlayerPrefs.SetInt("car13", 1);
					PlayerPrefs.SetInt("car14", 1);
					PlayerPrefs.SetInt("car15", 1);
					PlayerPrefs.SetInt("car16", 1);
				}
				PlayerPrefs.SetInt("level1Score", 1);
				PlayerPrefs.SetInt("level2Score", 1);
				PlayerPrefs.SetInt("level3Score", 1);
				PlayerPrefs.SetInt("level4Score", 1);
				PlayerPrefs.SetInt("level5Score", 1);
				PlayerPrefs.SetInt("level6Score", 1);
				PlayerPrefs.SetInt("level7Score", 1);
				PlayerPrefs.SetInt("level8Score", 1);
				PlayerPrefs.SetInt("level9Score", 1);
				PlayerPrefs.SetInt("level10Score", 1);
				PlayerPrefs.Save();
				canCheat = false;
				Application.LoadLevel(Application.loadedLevel);
			}
			timerForTouch -= Time.deltaTime;
			if(timerForTouch <= 0){
				canCheat = false;
			}
		}
	}
	
	void OnClick () {
		
		if (UICamera.hoveredObject.name == "btnSelectMission" && LevelSelectControl.canGoMission) {
			loadingPage.SetActive(true);
			isLoading = true;
			AdMobAndroid.destroyBanner();
			// Mission indices are 0-based. These six load the game scene directly; the others go
			// through the garage scene first.
			if(LevelSelectControl.currentMission == 1 || LevelSelectControl.currentMission == 3 || LevelSelectControl.currentMission == 8 || LevelSelectControl.currentMission == 10 || LevelSelectControl.currentMission == 11 || LevelSelectControl.currentMission == 12){
				StartCoroutine(LoadGame());
			}else{
				StartCoroutine(LoadGarage());
			}
		}
		if (UICamera.hoveredObject.name == "btnNextMission") {
			LevelSelectControl.currentMission ++;
			// Pro wraps after index 12 and non-pro after 9; e.g. non-pro at 9 becomes 10 and wraps
			// to 0. currentLevel stores the new index.
			if(PlayerPrefs.GetInt("isPro") == 1){
				if (LevelSelectControl.currentMission >= 13) {
					LevelSelectControl.currentMission = 0;
				}
			}else if (LevelSelectControl.currentMission >= 10) {
				LevelSelectControl.currentMission = 0;
			}
			PlayerPrefs.SetInt("currentLevel", LevelSelectControl.currentMission);
		}
		if (UICamera.hoveredObject.name == "btnSelectAvatar") {
			// The avatar index is owned by MainMenuAvatarControl on the main menu and by
			// LevelSelectControl elsewhere. Both wrap at 12, giving indices 0-11.
			if(Application.loadedLevelName == "00MainMenu"){
				MainMenuAvatarControl.currentAvatar ++;
				if (MainMenuAvatarControl.currentAvatar >= 12) {
					MainMenuAvatarControl.currentAvatar = 0;
				}
				PlayerPrefs.SetInt("avatar", MainMenuAvatarControl.currentAvatar);
			}else{
				LevelSelectControl.currentAvatar ++;
				if (LevelSelectControl.currentAvatar >= 12) {
					LevelSelectControl.currentAvatar = 0;
				}
				PlayerPrefs.SetInt("avatar", LevelSelectControl.currentAvatar);
			}
		}
		if (UICamera.hoveredObject.name == "btnBack") {
			Application.LoadLevel(0);
		}
		if (UICamera.hoveredObject.name == "btnAvatarMenu") {
			avatarMenu.SetActive(true);
		}
		if (UICamera.hoveredObject.name == "btnClose") {
			if(lblUsernameInput.text.Length > 0){
				PlayerPrefs.SetString("username", lblUsernameInput.text);
				lblUsername.text = lblUsernameInput.text;
			}
			avatarMenu.SetActive(false);
		}
		if (UICamera.hoveredObject.name == "btnAddMoney") {
			Application.LoadLevel("02Store");
		}
		if (UICamera.hoveredObject.name == "btnFreeMoney") {
		}
	}
	
	AsyncOperation async;
	
	IEnumerator LoadGarage () {
		if(PlayerPrefs.GetInt("isPro") == 1){
			async = Application.LoadLevelAsync("03GaragePro");
			yield return async;
			Debug.Log("Loading complete");
		}else{
			async = Application.LoadLevelAsync("03Garage");
			yield return async;
			Debug.Log("Loading complete");
		}
	}
	
	IEnumerator LoadGame() {
		if(PlayerPrefs.GetInt("isPro") == 1){
			async = Application.LoadLevelAsync("06LevelAnimPro");
			yield return async;
			Debug.Log("Loading complete");
		}else{
			async = Application.LoadLevelAsync("06LevelAnim");
			yield return async;
			Debug.Log("Loading complete");
		}
	}
	
}

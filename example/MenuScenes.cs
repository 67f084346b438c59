// Builders of the menu scenes: splash, loading, main menu, mission select, store, garage, settings and the
// level intro. The Pro scenes reuse them; Scenes.pro tells which app runs.
using System;
using UnityEngine;

/// <summary>
/// Each public method builds one scene's objects; every one except Splash and Loading ends with
/// Build.WireAll over the host's objects, so links set before that call are kept and still-null
/// fields whose names match an object get filled.
/// </summary>
static class MenuScenes {
	// Splash: the ad controller goes on to the main menu; the quality level is picked from the device.
	public static void Splash() {
		GameObject splash = Build.Obj("Splash");
		splash.AddComponent<SplashControl>();
		splash.AddComponent<QualitySettingsControl>();
		Build.Add<UnityAdsController>("UnityAds");
	}

	public static void Loading() {
		Build.Add<LoadingScreenControl>("LoadingScreen");
	}

	// Main menu: the menu music, push and analytics, the four buttons, money, username, avatar and its menu.
	public static void MainMenu() {
		GameObject music = Build.Obj("ZZMusic", null, "ZZMusic");
		music.AddComponent<AudioSource>().loop = true;
		music.AddComponent<DontDestroyObjectOnLoad>();
		GameObject ui = Root();
		ui.AddComponent<PushNotificationControl>();
		ui.AddComponent<GameCenterControl>();
		Build.Sprite("cityDriving", ui, "cityDriving");
		Build.Label("lblMoney", ui);
		Build.Label("lblFreeMoney", ui);
		Build.Label("lblUsername", ui);
		Build.Sprite("avatarImage", ui);
		Btn("btnStart", ui, "lbl_play", typeof(MainMenuButtonControl));
		Btn("btnStore", ui, "lbl_store", typeof(MainMenuButtonControl));
		Btn("btnSettings", ui, "lbl_settings", typeof(MainMenuButtonControl));
		// The Pro button starts inactive; MainMenuControl receives it and Scenes.pro below,
		// because no object built here is named proButton and Wire only links object fields.
		GameObject pro = Btn("btnPro", ui, "lbl_pro", typeof(MainMenuButtonControl));
		pro.SetActive(false);
		Build.Sprite("layer7Pro", ui, "layer7Pro").gameObject.SetActive(false);
		Build.Sprite("rewardMoney", ui, "rewardMoney").gameObject.SetActive(false);
		// These two buttons get no label; Bind appends an onClick delegate that names a method of
		// their RacingClubLink.
		Bind(Btn("btnRacingClub", ui, null, typeof(RacingClubLink)), "OpenRacingClub");
		Bind(Btn("btnCityDriving2", ui, null, typeof(RacingClubLink)), "OpenCityDriving2");
		AvatarMenu(ui);
		ui.AddComponent<MainMenuLanguage>();
		MainMenuControl control = ui.AddComponent<MainMenuControl>();
		control.isPro = Scenes.pro;
		control.proButton = pro;
		ui.AddComponent<MainMenuAvatarControl>();
		// Runs over all host objects after the explicit links, so those links are not replaced.
		Build.WireAll(Host.Objects());
	}

	// Mission select (Lite and Pro): mission picture, title, score and lock, the buttons, banner, loading page.
	public static void LevelSelect() {
		// Serves both 01LevelSelect and 01LevelSelectPro, which register this same builder.
		GameObject ui = Root();
		ui.AddComponent<LevelSelectAdmob>();
		Build.Sprite("missionImage", ui);
		Build.Sprite("stars", ui, "stars");
		Build.Sprite("avatarImage", ui);
		// Kept in locals because no object built here is named lblMissionTitle or lblScoreStatic,
		// so name wiring would leave those fields null.
		UILabel title = Build.Label("levelTitle", ui), score = Build.Label("lblScore", ui);
		Build.Label("lblScoreDynamic", ui);
		Build.Label("lblMoneyDynamic", ui);
		Build.Label("lblUsername", ui);
		Build.Sprite("sprtLock", ui, "sprtLock");
		GameObject select = Btn("btnSelectMission", ui, "lblSelectMission", typeof(LevelSelectButtonControl));
		Btn("btnNextMission", ui, "lblChangeMission", typeof(LevelSelectButtonControl));
		Btn("btnBack", ui, "lblBack", typeof(LevelSelectButtonControl));
		Btn("btnAddMoney", ui, "lblAddMoney", typeof(LevelSelectButtonControl));
		// Build.Button adds every listed type, so this button carries both
		// LevelSelectButtonControl and FreeMoneyControl.
		Btn("btnFreeMoney", ui, "lblFreeMoney", typeof(LevelSelectButtonControl), typeof(FreeMoneyControl));
		GameObject popup = Build.Obj("FreeMoneyPopup", ui, null, false);
		Build.Label("lblPopupFreeMoney", popup);
		Build.Label("lblWatchVideo", popup);
		AvatarMenu(ui);
		LoadingPage(ui);
		LevelSelectControl control = ui.AddComponent<LevelSelectControl>();
		ui.AddComponent<LevelSelectLanguage>();
		control.lblMissionTitle = title;
		control.lblScoreStatic = score;
		// Both come from the one btnSelectMission object: its UIButton and the UISprite that
		// Build.Button put on it.
		control.selectMission = select.GetComponent<UIButton>();
		control.sprtSelectMission = select.GetComponent<UISprite>();
		Build.WireAll(Host.Objects());
	}

	// Store: the packs' buy buttons, billing and its listener.
	public static void Store() {
		GameObject ui = Root();
		ui.AddComponent<StoreInApp>();
		ui.AddComponent<GoogleIABEventListener>();
		string[] buttons = { "btnBack", "btnBuy01", "btnBuy02", "btnBuy03", "btnBuy04", "btnBuyAllCar", "btnBuyAllLevel", "btnRestoreCar", "btnRestoreLevel", "btnNoAds" };
		string[] labels = { "lbl_back", "lbl_20kMoney", "lbl_40kMoney", "lbl_100kMoney", "lbl_150kMoney", "lbl_allCars", "lbl_allLevels", "lbl_restore", "lbl_restore2", "lbl_noads" };
		// buttons and labels pair by index, e.g. btnBuy01 gets lbl_20kMoney and btnNoAds gets
		// lbl_noads; the loop runs over buttons.Length, so labels needs at least as many entries.
		for (int i = 0; i < buttons.Length; i++) Btn(buttons[i], ui, labels[i], typeof(StoreButtonControl));
		ui.AddComponent<StoreMenuLanguage>();
		Build.WireAll(Host.Objects());
	}

	// Garage (Lite and Pro): the cars on the turntable, the orbiting camera, price, money and the buttons.
	public static void Garage() {
		GameObject ui = Root();
		GameObject platform = Build.Obj("Platform");
		platform.AddComponent<GaragePlatformControl>().rotateSpeed = 20;
		Build.Add<Light>("frontLightLeft", platform);
		Build.Add<Light>("frontLightRight", platform);
		platform.AddComponent<GarageCarLightControl>();
		// 13 cars normally and 16 in the Pro app, named Car0 up to Car12 or Car15 and parented to
		// the platform.
		GameObject[] cars = new GameObject[Scenes.pro ? 16 : 13];
		for (int i = 0; i < cars.Length; i++) {
			cars[i] = Build.Obj("Car" + i, platform);
			cars[i].AddComponent<MeshRenderer>();
			SwitchShader shader = cars[i].AddComponent<SwitchShader>();
			// Each car's SwitchShader gets a reflective and a plain diffuse shader, both found by
			// name.
			shader.reflectiveShader = Shader.Find("Reflective/Diffuse");
			shader.normalShader = Shader.Find("Diffuse");
		}
		GameObject cam = Build.Obj("Main Camera", null, "MainCamera");
		cam.transform.position = new Vector3(0, 2, -6);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<GarageCamControl>().lookAtObject = platform;
		Build.Label("lblCurrentMoney", ui);
		Build.Label("lblPrice", ui);
		Build.Sprite("sprtCoinPrice", ui, "coin");
		Build.Sprite("bgTime", ui, "bgTime");
		if (Scenes.pro) Build.Sprite("proIcon", ui, "proIcon");
		Build.Label("lblUsername", ui);
		Build.Label("lblUsernameMenu", ui);
		Btn("btnPlay", ui, "lblSelectCar", typeof(GarageButtonControl));
		Btn("btnBuy", ui, "lblBuyCar", typeof(GarageButtonControl));
		Btn("btnPrev", ui, null, typeof(GarageButtonControl));
		Btn("btnNext", ui, null, typeof(GarageButtonControl));
		Btn("btnBack", ui, "lblBack", typeof(GarageButtonControl));
		Btn("btnAddMoney", ui, "lblAddMoney", typeof(GarageButtonControl));
		// Built inactive; its OK button is a GarageButtonControl like the others, so it also
		// receives the cash clip below.
		GameObject unsificient = Build.Obj("unsificientMenu", ui, null, false);
		Build.Label("lblUnsificient", unsificient);
		Btn("btnCloseUnsificient", unsificient, "lblOK", typeof(GarageButtonControl));
		LoadingPage(ui);
		PlayerStats stats = ui.AddComponent<PlayerStats>();
		// The cars go to whichever array matches the app, and the other array is set to an empty
		// array rather than left null.
		stats.cars = Scenes.pro ? new GameObject[0] : cars;
		stats.carsPro = Scenes.pro ? cars : new GameObject[0];
		ui.AddComponent<GarageLanguage>();
		AudioClip cash = new AudioClip { name = "cashRegister" };
		// One clip object is shared by each GarageButtonControl among the host's objects; the loop
		// follows the last Btn call, so buttons made after it would miss the clip.
		foreach (GameObject g in Host.Objects()) if (g.GetComponent<GarageButtonControl>() != null) g.GetComponent<GarageButtonControl>().cashRegisterSound = cash;
		Build.WireAll(Host.Objects());
	}

	// Settings: control, music, sound and graphics toggles with their captions; back.
	public static void Settings() {
		GameObject ui = Root();
		ui.AddComponent<SettingsMenuLanguage>();
		Btn("btnBack", ui, "lbl_back", typeof(SettingsMenuButtonControl));
		// For music this makes the label lbl_music_static and the button btnMusic, its first
		// letter upper-cased, with the child label lbl_music.
		foreach (string s in new[] { "control", "music", "sound" }) {
			Build.Label("lbl_" + s + "_static", ui);
			Btn("btn" + char.ToUpper(s[0]) + s.Substring(1), ui, "lbl_" + s, typeof(SettingsMenuButtonControl));
		}
		Build.Sprite("sprtControlAcc", ui, "sprtControlAcc");
		Build.Sprite("sprtControlWhell", ui, "sprtControlWhell");
		Build.Label("lblGraphicStatic", ui);
		Btn("btnGraphic", ui, "lblGraphicDynamic", typeof(SettingsMenuButtonControl));
		ui.AddComponent<SettingsMenuControl>();
		Build.WireAll(Host.Objects());
	}

	// Level intro (Lite and Pro): the car and driver spawn points, the animated camera, passing cars, the helper and talk panel.
	public static void LevelAnim() {
		// The intro camera carries an Animation and LevelAnimCamControl and starts 2 up and 6
		// behind the origin.
		GameObject cam = Build.Obj("Main Camera", null, "MainCamera");
		cam.transform.position = new Vector3(0, 2, -6);
		cam.AddComponent<Camera>();
		cam.AddComponent<Animation>();
		cam.AddComponent<LevelAnimCamControl>();
		Build.Obj("carPosition").transform.position = new Vector3(0, 0, 5);
		Build.Obj("manPosition").transform.position = new Vector3(2, 0, 5);
		Build.Add<LevelAnimMoveCars>("PassingCar1").moveDir = 1;
		Build.Add<LevelAnimMoveCars>("PassingCar2").moveDir = -1;
		GameObject ui = Build.Obj("UI Root");
		Build.Sprite("nurseSprite", ui, "nurse");
		Build.Sprite("talkPanel", ui, "talkPanel");
		ui.AddComponent<LevelAnimHelperAnimationControl>();
		LevelAnimControl control = ui.AddComponent<LevelAnimControl>();
		// Both lists are built whatever Scenes.pro says: 14 prefabs, Car0 to Car13, and 20
		// prefabs, CarPro0 to CarPro19, plus a Driver prefab for manObject.
		control.carObject = Cars("Car", 14);
		control.carObjectPro = Cars("CarPro", 20);
		control.manObject = Build.Prefab("Driver");
		Build.WireAll(Host.Objects());
	}

	// The UI root of a menu, with the analytics component that logs the screen.
	static GameObject Root() {
		// Each menu scene that calls this gets a UI Root with AnalyticsControl and a
		// googleAnalytics child holding GoogleAnalyticsV3.
		GameObject ui = Build.Obj("UI Root");
		Build.Add<GoogleAnalyticsV3>("googleAnalytics", ui);
		ui.AddComponent<AnalyticsControl>();
		return ui;
	}

	static GameObject Btn(string name, GameObject parent, string label, params Type[] scripts) {
		// With a null label the button gets no label child; otherwise the label sits under the
		// button.
		GameObject b = Build.Button(name, parent, scripts);
		if (label != null) Build.Label(label, b);
		return b;
	}

	// The avatar menu of the main menu and mission select: next avatar, username entry, close.
	static void AvatarMenu(GameObject ui) {
		// The opener sits on the UI root, outside avatarMenu, which is built inactive with its
		// sprite, three labels and two buttons.
		Btn("btnAvatarMenu", ui, null, typeof(LevelSelectButtonControl));
		GameObject menu = Build.Obj("avatarMenu", ui, null, false);
		Build.Sprite("avatarImageInSetting", menu);
		Build.Label("lblAvatarAvatar", menu);
		Build.Label("lblAvatarUsername", menu);
		Build.Label("lblUsernameInput", menu);
		Btn("btnSelectAvatar", menu, null, typeof(LevelSelectButtonControl));
		Btn("btnClose", menu, "lblAvatarOkey", typeof(LevelSelectButtonControl));
	}

	// The button's onClick runs that method of its RacingClubLink, as bound in the scene.
	static void Bind(GameObject button, string method) {
		// The EventDelegate takes the RacingClubLink on the same button as its target and the
		// method by name, and it is appended to the button's onClick list.
		button.GetComponent<UIButton>().onClick.Add(new EventDelegate(button.GetComponent<RacingClubLink>(), method));
	}

	static void LoadingPage(GameObject ui) {
		// An inactive page holding a loading bar sprite and a loading label.
		GameObject page = Build.Obj("loadingPage", ui, null, false);
		Build.Sprite("loadingBar", page, "loadingBar");
		Build.Label("lblLoading", page);
	}

	static GameObject[] Cars(string name, int n) {
		GameObject[] cars = new GameObject[n];
		// Each entry is a separate prefab named name plus its index; Cars("Car", 3), for example,
		// gives Car0, Car1 and Car2.
		for (int i = 0; i < n; i++) cars[i] = Build.Prefab(name + i);
		return cars;
	}
}

// Builder of the gameplay scene (04NewCityLow, 04NewCityLowPro): the mission system, the player's car (tag "car")
// with its trigger, sounds and camera anchors, the main and game-over cameras, the HUD (pads, wheel, gears,
// dashboard, fuel menu, pause, level-end and game-over menus), the mission triggers and signs, a parked ZZCar
// and a wall to crash into, and the quality props. Traffic.Build adds the city traffic last.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Thinksquirrel.UtilitiesExample;
using B = Build;

static class CityScene {
	// The player's car and the HUD root, for the traffic builder.
	public static GameObject car, ui;

	/// <summary>
	/// Order matters: the car exists before the anchors that parent to it, the HUD and world
	/// objects exist before the explicit links that look them up, and those links are set before
	/// WireAll, which only fills fields that are still null.
	/// </summary>
	public static void Build() {
		// Whatever Host.Objects() returns before this scene adds anything; at the end WireAll gets
		// Host.Objects().Except(kept), so name wiring only reaches objects not in this list.
		List<GameObject> kept = Host.Objects();
		// first, so its Update starts mission 0 before CharacterAnimation moves the phase on
		MissionSystem ms = B.Add<MissionSystem>("MissionSystem");

		// Assigned to the static field before the Anchor calls, which parent their objects to car;
		// the car starts 0.5 above the origin.
		car = B.Obj("PlayerCar", null, "car");
		car.transform.position = new Vector3(0, 0.5f, 0);
		B.Obj("Body", car);
		B.Add<BoxCollider>("PlayerTrigger", car).gameObject.AddComponent<PlayerTriggerControl>().pointSound = Clip("point");
		// Camera anchors as local offsets on the car: Fixed_Camera_Up1, for example, sits 3 up and
		// 7 behind the car's origin and is turned 15 degrees about x.
		Anchor("Fixed_Camera_Driver_View", new Vector3(-0.4f, 1.2f, 0.2f), 0);
		Anchor("Fixed_Camera_Up1", new Vector3(0, 3, -7), 15);
		Anchor("Fixed_Camera_Up2", new Vector3(0, 7, -12), 30);
		// Three AudioSource children named as the scripts look them up; brakeSoundObject is found
		// among them by name further down.
		foreach (string s in new[] { "soundObject", "brakeSoundObject", "engineSoundObject" }) B.Add<AudioSource>(s, car);
		Camera rear = B.Add<Camera>("RearCamera", car);
		rear.enabled = false;
		DALMEMEXCarController cc = car.AddComponent<DALMEMEXCarController>();
		cc.maxSpeed = 30; cc.accelerationFactor = 6; cc.brakeFactor = 20; cc.rotateFactor = 4; cc.frictionFactor = 3; cc.soundRPM = 0.8f;
		cc.driftSound = Clip("drift"); cc.brakeSound = Clip("brake"); cc.engineOnSound = Clip("engineOn"); cc.engineOffSound = Clip("engineOff");
		cc.rearCam = rear;
		// Runs after cc.brakeSound is set, so the brake AudioSource holds that same clip object;
		// transform.Find looks only at the car's direct children.
		car.transform.Find("brakeSoundObject").audio.clip = cc.brakeSound;

		GameObject cam = B.Obj("MainCamera", null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<SetCameraDistance>();
		DALMEMEXCameraController view = cam.AddComponent<DALMEMEXCameraController>();

		// HUD
		ui = B.Obj("UI Root");
		B.Add<GoogleAnalyticsV3>("googleAnalytics", ui);
		ui.AddComponent<AnalyticsControl>();
		// Each Build.Button makes a sprite named after the button, a BoxCollider and a UIButton,
		// then adds the listed scripts; these five share Press, which the camera controller later
		// takes from btnCamera.
		foreach (string s in new[] { "Gas Pad", "Brake Pad", "GearUp", "GearDown", "btnCamera" }) B.Button(s, ui, typeof(Press));
		B.Button("SteeringWheel", ui, typeof(SteeringWheelController));
		B.Button("btnHorn", ui, typeof(HornControl)).GetComponent<HornControl>().horn = Clip("horn");
		B.Button("btnPause", ui, typeof(PauseMenuControl));
		// Each sprite's spriteName equals its object name, e.g. sprtFuel shows the sprite
		// sprtFuel.
		foreach (string s in new[] { "panel", "sprtSpeed", "sprtFuel", "btnLights", "btnFlash", "btnSignals", "btnStartEngine", "timeBG", "BonusCoin", "MissionIndicator" }) B.Sprite(s, ui, s);
		foreach (string s in new[] { "sprtTelsiz", "panelInsideBg", "sprtTurning" }) B.Sprite(s, ui, s).enabled = false;
		// Only the UISprite is disabled; the object and its PanelButtonControl stay active, and
		// its siren object is linked further down.
		B.Button("btnSiren", ui, typeof(PanelButtonControl)).GetComponent<UISprite>().enabled = false;
		B.Sprite("sprtSpeedIndicatorAnchor", ui, "needle");
		B.Sprite("sprtFuelIndicatorAnchor", ui, "needle");
		B.Sprite("FuelLight", ui, "FuelLight");
		B.Label("lblLevelTime", ui);
		B.Label("lblLevelStartHelper", ui);
		B.Label("lblTurnMeter", ui).enabled = false;
		GameObject heart = B.Add<HearthSpriteControl>("sprtHearth", ui).gameObject;
		B.Sprite("smallHearth", heart, "heart").enabled = false;
		B.Sprite("bigHearth", heart, "heartBig").enabled = false;

		GameObject fuelMenu = B.Obj("FuelMenu", ui);
		// btnFuel hangs under the UI root, not under FuelMenu, while the money labels and the half
		// and full buttons are FuelMenu's children.
		B.Button("btnFuel", ui, typeof(FuelButtonControl));
		B.Label("lblFuelMoney", fuelMenu);
		B.Label("lblHalf", fuelMenu);
		B.Label("lblFull", fuelMenu);
		B.Button("btnHalfFuel", fuelMenu, typeof(FuelMenuButtonControl));
		B.Button("btnFullFuel", fuelMenu, typeof(FuelMenuButtonControl));
		FuelMenuLblControl fl = fuelMenu.AddComponent<FuelMenuLblControl>();
		fl.lblTotalMoney = fuelMenu.transform.Find("lblFuelMoney").GetComponent<UILabel>();

		GameObject pause = B.Obj("PauseMenu", ui, null, false);
		Menu(pause, typeof(PauseMenuControl), "btnContinue", "lblContinuePause", "btnRestart", "lblrestartPause", "btnMainMenu", "lblMainMenuPause");
		GameObject over = B.Obj("LevelGameOverMenu", ui);
		B.Label("lblMissionFailed", over);
		Menu(over, typeof(MenuButtonControl), "btnPlayAgain", "lblPlayAgain", "btnChangeMission", "lblSelectMission", "btnMainMenu", "lblMainMenu");
		B.Button("btnFreeMoney", over);
		GameObject end = B.Obj("LevelEndMenu", ui);
		// Each word gives a caption label and a value label, e.g. Score makes lblScoreCaption and
		// lblScore; MissionSystem later gets the value labels and GamePlayLanguage the captions.
		foreach (string s in new[] { "Score", "Money", "Time", "TotalMoney" }) { B.Label("lbl" + s + "Caption", end); B.Label("lbl" + s, end); }
		// These three button names repeat those of the game-over menu, and btnMainMenu also
		// appears in the pause menu, so later links reach them through Btn or Sub under the right
		// menu; the class's Obj would return only the first match in the list.
		Menu(end, typeof(MenuButtonControl), "btnPlayAgain", "lblPlayAgain2", "btnChangeMission", "lblSelectMission2", "btnMainMenu", "lblMainMenu2");

		// world
		foreach (string s in new[] { "LevelEndTrigger", "SetTrafficTrigger", "PointTrigger", "MissionTrigger", "ZZMovementRight", "ZZMovementStraight", "ZZMovementLeft",
			"ZZMovementBackLeft", "ZZMovementBackRight", "ZZMovementPark", "ZZMovement0", "ZZMovement10", "ZZMovement20", "ZZMovement30", "ZZMovement40", "ZZMovement50" })
			B.Add<BoxCollider>(s);
		B.Add<BoxCollider>("TaxiTrigger", null, null, false);
		foreach (string s in new[] { "ZZCar", "ZZWall", "ZZRoadClosed" }) B.Add<BoxCollider>(s, null, s);
		B.Add<BoxCollider>("GameFlow").gameObject.AddComponent<GameFlow>();
		B.Obj("Arrow", Obj("GameFlow"));
		B.Add<ArrowLookControl>("arrowHead").trafficTrigger = Obj("SetTrafficTrigger");
		B.Add<BoxCollider>("EndPoint").gameObject.AddComponent<EndPointControl>();
		B.Obj("StartPoint");
		B.Add<BoxCollider>("LambTrigger").gameObject.AddComponent<LambTriggerControl>();
		B.Add<MakeNeonNormal>("Neon");
		B.Obj("Siren", null, null, false);
		B.Obj("Heart");
		B.Obj("HospitalBuilding", null, null, false);
		B.Add<LevelHelperControl>("LevelHelper");
		B.Add<RemoveBarrier>("Barrier");
		B.Add<SkyboxFollow>("Skybox");
		B.Add<SetSkyboxScale>("SkyboxLow").gameObject.AddComponent<SkyboxFollowLow>();
		B.Add<DisableObjectIfLow>("QualityTweaks").objectsToDisable = new[] { B.Obj("Trees"), B.Obj("StreetProps") };
		B.Obj("Smoke", null, null, false);
		B.Add<Animation>("GameOverGuy");
		GameObject goCam = B.Obj("GameOverCamera", null, null, false);
		goCam.AddComponent<Camera>();
		goCam.AddComponent<GameOverCameraControl>();
		goCam.AddComponent<CameraShakeControl>();
		B.Obj("PlayerModel");
		B.Add<Camera>("AnimationCamera");
		B.Add<Animation>("Driver").gameObject.AddComponent<CharacterAnimation>().uiroot = ui;

		// the inspector's links
		ms.lblScore = Lbl("lblScore"); ms.lblMoney = Lbl("lblMoney"); ms.lblTime = Lbl("lblTime"); ms.lblTotalMoney = Lbl("lblTotalMoney");
		// Obj finds the first object named exactly Heart, here the world object, and Clip makes a
		// new crash clip.
		ms.gameoverMenu = over; ms.heartObject = Obj("Heart"); ms.gameOverCamera = goCam; ms.audioCrash = Clip("crash");
		ms.speedPanel = Spr("sprtSpeed"); ms.fuelPanel = Spr("sprtFuel"); ms.panelBg = Spr("panel");
		// Btn searches only LevelEndMenu's direct children, so it picks that menu's btnPlayAgain
		// and not the game-over one.
		ms.btnEndRestart = Btn(end, "btnPlayAgain"); ms.btnEndSelectMission = Btn(end, "btnChangeMission"); ms.btnEndMainMenu = Btn(end, "btnMainMenu");
		ms.deactiveAtEnd = new[] { Obj("Gas Pad"), Obj("Brake Pad"), Obj("btnCamera"), Obj("btnHorn"), Obj("btnFuel") };
		ms.cashRegisterSound = Clip("cashRegister"); ms.coinSound = Clip("coin");
		view.cameraButton = Obj("btnCamera").GetComponent<Press>();
		view.btnCamera = Spr("btnCamera"); view.bthHorn = Spr("btnHorn");
		view.speedIndicator = Spr("sprtSpeedIndicatorAnchor"); view.fuelIndicator = Spr("sprtFuelIndicatorAnchor");
		Obj("btnSiren").GetComponent<PanelButtonControl>().sirenObject = Obj("Siren");
		GameUIControl gui = ui.AddComponent<GameUIControl>();
		gui.gasPedal = Spr("Gas Pad"); gui.brakePedal = Spr("Brake Pad"); gui.target = car;
		MissionFailedControl mf = ui.AddComponent<MissionFailedControl>();
		mf.missionFailMenu = over;
		mf.btnMainPlayAgain = Sub(over, "btnPlayAgain"); mf.btnSelectMission = Sub(over, "btnChangeMission"); mf.btnMainMenu = Sub(over, "btnMainMenu");
		mf.btnMainPlayAgainEnd = Sub(end, "btnPlayAgain"); mf.btnSelectMissionEnd = Sub(end, "btnChangeMission"); mf.btnMainMenuEnd = Sub(end, "btnMainMenu");
		GamePlayLanguage lang = ui.AddComponent<GamePlayLanguage>();
		lang.lblScore = Lbl("lblScoreCaption"); lang.lblMoney = Lbl("lblMoneyCaption"); lang.lblTime = Lbl("lblTimeCaption"); lang.lblTotalMoney = Lbl("lblTotalMoneyCaption");
		Obj("GameFlow").GetComponent<GameFlow>().arrow = Obj("Arrow");
		Obj("Driver").GetComponent<CharacterAnimation>().steeringWheel = Obj("SteeringWheel");
		// Fills each still-null public GameObject or component field on the new objects' scripts
		// with the object of that name, case ignored; the fields set above are skipped, so the
		// explicit links stay.
		B.WireAll(Host.Objects().Except(kept));

		// Runs last, once car and ui are set and this scene's objects are wired.
		Traffic.Build();
	}

	/// <summary>
	/// Each call makes a separate AudioClip carrying only a name, so two calls with the same name
	/// give two objects.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// First object in the host's list with exactly that name, case included, unlike Wire; when
	/// there is none it returns null, and Spr and Lbl then throw a NullReferenceException.
	/// </summary>
	static GameObject Obj(string name) { return Host.Objects().Find(g => g.name == name); }
	static UISprite Spr(string name) { return Obj(name).GetComponent<UISprite>(); }
	static UILabel Lbl(string name) { return Obj(name).GetComponent<UILabel>(); }
	/// <summary>
	/// Sub and Btn look only at the menu's direct children; a name not found there yields null, and
	/// the GetComponent call throws.
	/// </summary>
	static UISprite Sub(GameObject menu, string name) { return menu.transform.Find(name).GetComponent<UISprite>(); }
	static UIButton Btn(GameObject menu, string name) { return menu.transform.Find(name).GetComponent<UIButton>(); }

	static void Anchor(string name, Vector3 at, float pitch) {
		// Parents to the static car, so car must be assigned first; the anchor keeps its local
		// origin until the position is set below.
		GameObject a = B.Obj(name, car);
		a.transform.localPosition = at;
		a.transform.localEulerAngles = new Vector3(pitch, 0, 0);
	}

	// A menu's three buttons (name, label pairs), each with the script that takes its click.
	static void Menu(GameObject menu, Type script, params string[] pairs) {
		// pairs alternates button name and label name; each label becomes a child of its button,
		// so three pairs make three labelled buttons and the count must be even.
		for (int i = 0; i < pairs.Length; i += 2) B.Label(pairs[i + 1], B.Button(pairs[i], menu, script));
	}
}

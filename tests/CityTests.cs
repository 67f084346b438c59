// 04NewCityLow: driving, the fuel menu, mission play; then the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class CityTests {
	// Mission 0 in English, wheel control, sound and graphics on; statics that outlive a scene set first.
	static void City(params (string, object)[] prefs) {
		DALMEMEXCarController.fuel = 50;
		PlayerTriggerControl.isBonus = false;
		MissionSystem.giveSomeMoney = false;
		Game.Start("04NewCityLow", false, prefs.Append(("assetString", "English")).ToArray());
		Game.Do("frames 1");
	}

	static float Speed() { return Game.Get<DALMEMEXCarController>("PlayerCar").speed; }
	static Vector3 CarAt() { return Game.Obj("PlayerCar").transform.position; }
	static bool On(string sprite) { return Game.Get<UISprite>(sprite).enabled; }
	static bool Active(string name) { return Game.Obj(name).activeInHierarchy; }
	static int Money() { return PlayerPrefs.GetInt("totalMoney"); }

	[Fact] // Gas moves the car and burns fuel, the wheel turns it, the brake stops it, the camera button changes view.
	public void DriveWithPadsWheelAndCamera() {
		City();
		Game.Do("press Gas Pad\nframes 60");
		Assert.InRange(Speed(), 11.5f, 12.5f);
		Assert.True(CarAt().x > 5);
		Assert.True(DALMEMEXCarController.fuel < 50);
		Assert.InRange(Game.Obj("sprtSpeedIndicatorAnchor").transform.localEulerAngles.z, 310f, 314f);
		Game.Do("drag SteeringWheel 90\nframes 30");
		Assert.InRange(Game.Obj("PlayerCar").transform.eulerAngles.y, 95f, 120f);
		Game.Do("release Gas Pad\npress Brake Pad\nframes 30");
		Assert.Equal(0, Speed());
		Game.Do("press btnCamera\nframes 1\nrelease btnCamera\nframes 1\nclick btnHorn\nframes 1");
		Assert.Equal(Game.Obj("Fixed_Camera_Up1").transform.position, Game.Obj("MainCamera").transform.position);
		Assert.False(On("panel"));
		Assert.Contains(Host.oneShots, s => s.clip.name == "horn");
		Assert.Empty(Host.exceptions);
	}

	[Fact] // The fuel button opens the menu with the coins; a half tank costs 150 and adds 50, then the menu closes.
	public void BuyHalfTank() {
		City(("totalMoney", 400));
		DALMEMEXCarController.fuel = 30;
		Game.Do("click btnFuel\nframes 1");
		Assert.True(Active("FuelMenu"));
		Assert.Equal("400", Game.Text("lblFuelMoney"));
		Assert.Equal("HALF TANK (150 COIN)", Game.Text("lblHalf"));
		Game.Do("click btnHalfFuel\nframes 1");
		Assert.Equal(80, DALMEMEXCarController.fuel, 1);
		Assert.Equal(250, Money());
		Assert.False(Active("FuelMenu"));
		Assert.Empty(Host.exceptions);
	}

	[Fact] // At the level end (level time 3 of 200) score (200+3)*10+50, money (200+3)*2, time 200-3 count up; total and score saved.
	public void LevelEndCountsAndSaves() {
		City(("totalMoney", 400));
		Game.Do("frames 60\ntrigger PlayerTrigger PointTrigger enter\nframes 1\ntrigger PlayerTrigger LevelEndTrigger enter\nframes 3");
		Assert.True(Active("LevelEndMenu"));
		Assert.False(Game.Get<UIButton>("btnPlayAgain").enabled);
		Game.Do("frames 200");
		Assert.Equal("2080", Game.Text("lblScore"));
		Assert.Equal("406", Game.Text("lblMoney"));
		Assert.Equal("197", Game.Text("lblTime"));
		Assert.Equal("876", Game.Text("lblTotalMoney"));
		Assert.Equal(896, Money());
		Assert.Equal(2080, PlayerPrefs.GetInt("level1Score"));
		Assert.True(Game.Get<UIButton>("btnPlayAgain").enabled);
		Assert.Empty(Host.exceptions);
	}

	[Fact] // Mission 1 (Pro, an ambulance mission) starts after the intro: clock and heart run; its end saves (200+2)*20+50 as level2Score and opens mission 2.
	public void Mission1LevelEndOpensMission2() {
		City(("isPro", 1), ("currentLevel", 1), ("level1Score", 1));
		Game.Do("frames 60");
		Assert.Equal("3", Game.Text("lblLevelTime"));
		Assert.True(On("smallHearth") || On("bigHearth"));
		Game.Do("trigger PlayerTrigger LevelEndTrigger enter\nframes 200");
		Assert.Equal(4090, PlayerPrefs.GetInt("level2Score"));
		Game.Do("click btnChangeMission\nframes 2\nclick btnNextMission\nframes 1\nclick btnNextMission\nframes 1");
		Assert.Equal("RUSH HOUR", Game.Text("levelTitle"));
		Assert.False(Active("sprtLock"));
		Assert.Empty(Host.exceptions);
	}

	[Fact] // Mission 0 pays a bonus (70 coins, coin shown for a second) at level time 10, then every 20 s.
	public void Mission0BonusEvery20Seconds() {
		City(("totalMoney", 0));
		Game.Do("frames 265");
		Assert.Equal(0, Money());
		Game.Do("frames 10");
		Assert.Equal(70, Money());
		Assert.True(Active("BonusCoin"));
		Game.Do("frames 40");
		Assert.False(Active("BonusCoin"));
		Game.Do("frames 540");
		Assert.Equal(70, Money());
		Game.Do("frames 20");
		Assert.Equal(140, Money());
		Assert.Equal("30", Game.Text("lblLevelTime"));
	}

	[Fact] // At the end the clock and car stop, a better saved score is kept, and the end buttons lead on.
	public void LevelEndKeepsBestScoreAndStopsPlay() {
		City(("level1Score", 99999));
		Game.Do("press Gas Pad\nframes 30\ntrigger PlayerTrigger LevelEndTrigger enter\nframes 300");
		Assert.Equal(99999, PlayerPrefs.GetInt("level1Score"));
		Assert.Equal(0, Speed());
		string time = Game.Text("lblLevelTime");
		Game.Do("frames 60");
		Assert.Equal(time, Game.Text("lblLevelTime"));
		Assert.False(On("btnPause"));
		Game.Do("click btnChangeMission\nframes 1");
		Assert.Equal("01LevelSelect", Application.loadedLevelName);
	}

	[Fact] // Fuel burns at speed/25 a second, the light shows at 10 or less, and a dry tank stops the car.
	public void FuelUseLightAndRunningDry() {
		City();
		DALMEMEXCarController.fuel = 12;
		Game.Do("press Gas Pad\nframes 60");
		Assert.Equal(12 - 0.48f, DALMEMEXCarController.fuel, 1);
		Assert.False(Active("FuelLight"));
		Game.Do("frames 90");
		Assert.True(Active("FuelLight"));
		Game.Do("frames 900");
		Vector3 at = CarAt();
		Game.Do("frames 30");
		Assert.True(DALMEMEXCarController.fuel <= 0);
		Assert.Equal(at, CarAt());
	}

	[Fact] // Half tank fills up to 100 at most; too few coins buy nothing; a full tank costs 300.
	public void TankRulesAndPrices() {
		City(("totalMoney", 449));
		DALMEMEXCarController.fuel = 51;
		Game.Do("click btnFuel\nframes 1\nclick btnHalfFuel\nframes 1");
		Assert.Equal(100, DALMEMEXCarController.fuel);
		Assert.Equal(299, Money());
		DALMEMEXCarController.fuel = 5;
		Game.Do("click btnFuel\nframes 1\nclick btnFullFuel\nframes 1");
		Assert.Equal(5, DALMEMEXCarController.fuel);
		Assert.True(Active("FuelMenu"));
		Game.Do("click btnHalfFuel\nframes 1\nclick btnFuel\nframes 1\nclick btnHalfFuel\nframes 1");
		Assert.Equal(55, DALMEMEXCarController.fuel);
		Assert.Equal(149, Money());
		Game.Do("click btnFuel\nframes 1\nclick btnHalfFuel\nframes 1");
		Assert.Equal(55, DALMEMEXCarController.fuel);
		PlayerPrefs.SetInt("totalMoney", 300);
		Game.Do("click btnFullFuel\nframes 1");
		Assert.Equal(100, DALMEMEXCarController.fuel);
		Assert.Equal(0, Money());
	}

	[Fact] // Above speed 10 with the wheel past 65 %, a bonus every half second and the drift sound; less lock pays nothing.
	public void DriftBonus() {
		City(("totalMoney", 0));
		Game.Do("press Gas Pad\nframes 60\ndrag SteeringWheel 110\nframes 30");
		Assert.Equal(0, Money());
		Game.Do("drag SteeringWheel 20\nframes 40");
		Assert.Equal(140, Money());
		Assert.Equal(40, PlayerTriggerControl.bonusAmount);
		Assert.True(Game.Get<AudioSource>("soundObject").isPlaying);
		Game.Do("release SteeringWheel\nframes 1");
		Assert.False(Game.Get<AudioSource>("soundObject").isPlaying);
	}

	[Fact] // Gears change only near a standstill: reverse drives backwards with the rear camera, forward again after.
	public void ReverseGearNearStandstill() {
		City();
		Game.Do("frames 20");
		Assert.True(Active("GearUp"));
		Assert.False(Active("GearDown"));
		Game.Do("press GearUp\nframes 1");
		Assert.True(Active("GearDown") && !Active("GearUp"));
		Assert.True(Game.Get<Camera>("RearCamera").enabled);
		Game.Do("press Gas Pad\nframes 30");
		Assert.True(CarAt().x < -2);
		Assert.False(Active("GearDown") || Active("GearUp"));
		Game.Do("press GearDown\nframes 1\nrelease Gas Pad\nframes 70");
		Assert.True(Active("GearDown"));
		Game.Do("press GearDown\nframes 1");
		Assert.True(Active("GearUp") && !Active("GearDown"));
		Assert.False(Game.Get<Camera>("RearCamera").enabled);
	}

	[Fact] // Views cycle driver, up 1, up 2, driver, one step a press; the dashboard shows only in the driver view.
	public void CameraViewCycleAndDashboard() {
		City(("selectedCar", 5));
		Assert.True(On("panel") && On("sprtSpeed") && On("sprtFuelIndicatorAnchor"));
		Assert.False(On("panelInsideBg") || On("btnSiren") || On("sprtTelsiz"));
		foreach (string view in new[] { "Fixed_Camera_Up1", "Fixed_Camera_Up2", "Fixed_Camera_Driver_View" }) {
			Game.Do("press btnCamera\nframes 5\nrelease btnCamera\nframes 1");
			Assert.Equal(Game.Obj(view).transform.position, Game.Obj("MainCamera").transform.position);
			Assert.Equal(view == "Fixed_Camera_Driver_View", On("panel") && On("sprtSpeed") && On("btnFlash") && On("sprtSpeedIndicatorAnchor"));
			Assert.Equal(view == "Fixed_Camera_Driver_View", DALMEMEXCameraController.isInternalCam);
		}
		City(("selectedCar", 2));
		Assert.True(On("panelInsideBg"));
	}

	[Fact] // Tilt control: horn hidden, pads moved, tilt steers and the wheel doesn't.
	public void TiltControl() {
		City(("control", 1));
		Assert.False(On("btnHorn"));
		Assert.Equal(102, Game.Get<UISprite>("Gas Pad").width);
		Assert.Equal(-140, Game.Get<UISprite>("Gas Pad").leftAnchor.absolute);
		Game.Do("press Gas Pad\nframes 60\ndrag SteeringWheel 180\nframes 10");
		Assert.Equal(90, Game.Obj("PlayerCar").transform.eulerAngles.y, 1);
		Game.Do("tilt 0.5\nframes 10");
		Assert.True(Game.Obj("PlayerCar").transform.eulerAngles.y > 92);
	}

	[Fact] // Sound off keeps the listener paused, even after Continue; low graphics shorten the view and swap props and sky.
	public void SoundAndGraphicsSettings() {
		City(("sound", 1));
		Assert.True(AudioListener.pause);
		Game.Do("click btnPause\nframes 1\nclick btnContinue\nframes 1");
		Assert.True(AudioListener.pause);
		Assert.Equal(1000, Game.Get<Camera>("MainCamera").farClipPlane);
		Assert.True(Active("Trees") && Active("Skybox") && !Active("SkyboxLow"));
		City(("qualityLow", 1));
		Assert.False(AudioListener.pause);
		Assert.Equal(70, Game.Get<Camera>("MainCamera").farClipPlane);
		Assert.True(!Active("Trees") && !Active("StreetProps") && !Active("Skybox") && Active("SkyboxLow"));
	}

	[Fact] // Pause freezes car and clock; Continue resumes; Restart reloads the mission; Main Menu leaves.
	public void PauseContinueRestart() {
		City();
		Game.Do("press Gas Pad\nframes 30\nclick btnPause\nframes 1");
		Assert.True(Active("PauseMenu"));
		Assert.True(AudioListener.pause);
		Vector3 at = CarAt();
		string time = Game.Text("lblLevelTime");
		Game.Do("frames 60");
		Assert.Equal(at, CarAt());
		Assert.Equal(time, Game.Text("lblLevelTime"));
		Game.Do("click btnContinue\nframes 30");
		Assert.False(Active("PauseMenu") || AudioListener.pause);
		Assert.True(CarAt().x > at.x);
		Game.Do("frames 120\nclick btnPause\nframes 1\nclick btnRestart\nframes 2");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new Vector3(0, 0.5f, 0), CarAt());
		Assert.False(Active("PauseMenu"));
		Game.Do("click btnPause\nframes 1\nclick btnMainMenu\nframes 1");
		Assert.Equal("00MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact] // Turn signs show while inside their trigger with the distance, hide on leaving; the traffic trigger switches itself off.
	public void TurnSignsAndTrafficTrigger() {
		City();
		Game.Do("trigger PlayerTrigger ZZMovementLeft stay\ntrigger PlayerTrigger ZZMovement30 stay\nframes 1");
		Assert.True(On("sprtTurning") && Game.Get<UILabel>("lblTurnMeter").enabled);
		Assert.Equal("sol-don", Game.Get<UISprite>("sprtTurning").spriteName);
		Assert.Equal("30 m", Game.Text("lblTurnMeter"));
		Game.Do("trigger PlayerTrigger ZZMovementLeft exit\ntrigger PlayerTrigger SetTrafficTrigger enter\nframes 1");
		Assert.False(On("sprtTurning") || Game.Get<UILabel>("lblTurnMeter").enabled);
		Assert.True(MissionSystem.setTraffic);
		Assert.False(Active("SetTrafficTrigger"));
	}

	[Fact] // A crash into a ZZCar: the car stops, controls go, the game-over camera shakes with smoke, and the menu fades in after 3 s.
	public void CrashShowsGameOver() {
		City();
		Game.Do("press Gas Pad\nframes 30\ntrigger PlayerTrigger ZZCar enter\nframes 2");
		Assert.Equal(0, Speed());
		Assert.True(Active("LevelGameOverMenu") && Active("GameOverCamera") && Active("Smoke"));
		Assert.False(Active("SteeringWheel") || Active("Gas Pad") || Active("btnFuel"));
		Assert.True(Game.Get<Thinksquirrel.Utilities.CameraShake>("GameOverCamera").isShaking);
		Assert.Contains(Host.oneShots, s => s.clip.name == "crash");
		Assert.Equal(0, Game.Get<UISprite>("btnPlayAgain").alpha);
		Game.Do("frames 150");
		Assert.Equal(1, Game.Get<UISprite>("btnPlayAgain").alpha);
		Assert.Empty(Host.exceptions);
		Game.Do("click btnPlayAgain\nframes 2");
		Assert.False(Active("LevelGameOverMenu"));
		Assert.False(MissionSystem.isCrashed);
	}
}

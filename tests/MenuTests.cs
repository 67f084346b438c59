// Start-up, main menu, mission select, garage, store, settings, level intro; and the rules under them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests {
	// A scene started directly, with what the main menu would have saved (language file, Pro flag) and the garage/store statics cleared.
	static void At(string scene, bool pro, params (string key, object value)[] prefs) {
		PlayerStats.selectedCar = 0;
		PlayerStats.buyAction = false;
		StoreButtonControl.storeBuyButtonClicked = false;
		GoogleIABEventListener.moneyAmount = 0;
		GoogleIABEventListener.allCars = GoogleIABEventListener.allLevels = GoogleIABEventListener.noads = false;
		Game.Start(scene, pro, new (string, object)[] { ("assetString", "English"), ("isPro", pro ? 1 : 0) }.Concat(prefs).ToArray());
	}

	static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	static bool Active(string name) { return Game.Obj(name).activeInHierarchy; }

	static bool Has(string name) { return Host.Objects().Exists(g => g.name == name); }

	static string Sprite(string name) { return Game.Get<UISprite>(name).spriteName; }

	static void Next(string button, int n) { Game.Do(string.Join("\n", Enumerable.Repeat("click " + button + "\nframes 1", n))); }

	static void Clean() { Assert.Empty(Host.exceptions); }

	// The billing plug-in's events: their backing fields, used by the tests alone to pay a purchase.
	static readonly FieldInfo succeeded = typeof(GoogleIABManager).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic);
	static readonly FieldInfo failed = typeof(GoogleIABManager).GetField("purchaseFailedEvent", BindingFlags.Static | BindingFlags.NonPublic);

	// Taps a buy button with the store answering paid: the stand-in's unpaid answer is held back and a success raised in its place.
	static void Paid(string button, string sku) {
		object unpaid = failed.GetValue(null);
		failed.SetValue(null, null);
		Game.Do("click " + button + "\nframes 1");
		failed.SetValue(null, unpaid);
		((Action<GooglePurchase>)succeeded.GetValue(null))(new GooglePurchase { productId = sku });
	}

	[Fact]	// Splash → main menu with push, analytics and music; the music survives loads and stays single; Loading → main menu; a weak device → low quality.
	public void StartUp() {
		OneSignal.notificationDelegate = null;
		Game.Start("Splash");
		Game.Do("frames 20");
		Assert.Equal("00MainMenu", Application.loadedLevelName);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.NotNull(OneSignal.notificationDelegate);
		Assert.True(Game.Get<GoogleAnalyticsV3>("googleAnalytics").sessionActive);
		GameObject music = Game.Obj("ZZMusic");
		Game.Do("click btnSettings\nframes 2");
		Assert.Equal("05Settings", Application.loadedLevelName);
		Assert.True(music != null && music.activeInHierarchy);
		Game.Do("click btnBack\nframes 2\nload Loading\nframes 2");
		Assert.Equal("00MainMenu", Application.loadedLevelName);
		Assert.Single(GameObject.FindGameObjectsWithTag("ZZMusic"));
		SystemInfo.processorCount = 2;
		Game.Do("load Splash\nframes 20");
		Assert.Equal(1, Pref("qualityLow"));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Clean();
	}

	[Fact]	// Labels, default username, money, avatar, Lite flags; next avatar wraps 12 → 1; Start shows an interstitial and opens the garage.
	public void MainMenu() {
		At("00MainMenu", false, ("totalMoney", 1234), ("avatar", 11), ("isPro", 1));
		Game.Do("frames 1");
		Assert.Equal("PLAY", Game.Text("lbl_play"));
		Assert.Equal("PRO BUY", Game.Text("lbl_pro"));
		Assert.Equal("PLAYER", Game.Text("lblUsername"));
		Assert.Equal("1234", Game.Text("lblMoney"));
		Assert.Equal("Avatar-12", Sprite("avatarImage"));
		Assert.True(Active("btnPro") && Active("layer7Pro"));
		Assert.Equal(0, Pref("isPro"));
		Game.Do("click btnAvatarMenu\nclick btnSelectAvatar\nframes 1");
		Assert.Equal("Avatar-1", Sprite("avatarImageInSetting"));
		Assert.Equal(0, Pref("avatar"));
		int shown = AdMobAndroid.interstitialsShown;
		Game.Do("click btnStart\nframes 2");
		Assert.Equal(shown + 1, AdMobAndroid.interstitialsShown);
		Assert.Equal("03Garage", Application.loadedLevelName);
		Clean();
	}

	[Fact]	// Mission 0 open with its title and money; mission 1 locked until mission 0 has a score; then select goes straight to the intro.
	public void MissionSelect() {
		At("01LevelSelectPro", true, ("totalMoney", 700), ("level2Score", 42));
		Game.Do("frames 1");
		Assert.Equal("FREE DRIVE", Game.Text("levelTitle"));
		Assert.Equal("Bölüm-1", Sprite("missionImage"));
		Assert.Equal("700", Game.Text("lblMoneyDynamic"));
		Assert.False(Active("sprtLock"));
		Next("btnNextMission", 1);
		Assert.Equal("AMBULANCE CALL", Game.Text("levelTitle"));
		Assert.Equal("42", Game.Text("lblScoreDynamic"));
		Assert.True(Active("sprtLock"));
		Game.Do("click btnSelectMission\nframes 2");
		Assert.Equal("01LevelSelectPro", Application.loadedLevelName);
		PlayerPrefs.SetInt("level1Score", 300);
		Game.Do("frames 1");
		Assert.False(Active("sprtLock"));
		Game.Do("click btnSelectMission");
		Assert.True(Active("loadingPage"));
		Game.Do("frames 2");
		Assert.Equal("06LevelAnimPro", Application.loadedLevelName);
		Assert.Equal(1, Pref("currentLevel"));
		Clean();
	}

	[Fact]	// Missions wrap after 10 in Lite and 13 in Pro; 10-12 are always open; mission 9 needs mission 9's score; mission 0 → garage.
	public void MissionLockAndWrap() {
		At("01LevelSelect", false);
		Next("btnNextMission", 9);
		Assert.Equal("CITY MASTER", Game.Text("levelTitle"));
		Assert.True(Active("sprtLock"));
		Next("btnNextMission", 1);
		Assert.Equal("FREE DRIVE", Game.Text("levelTitle"));
		Assert.Equal(0, Pref("currentLevel"));
		At("01LevelSelectPro", true, ("level9Score", 5));
		Next("btnNextMission", 9);
		Assert.False(Active("sprtLock"));
		Next("btnNextMission", 1);
		Assert.Equal("BUS MISSION", Game.Text("levelTitle"));
		Assert.False(Active("sprtLock"));
		Next("btnNextMission", 2);
		Assert.Equal("TAXI MISSION", Game.Text("levelTitle"));
		Next("btnNextMission", 1);
		Assert.Equal("FREE DRIVE", Game.Text("levelTitle"));
		Game.Do("click btnSelectMission\nframes 2");
		Assert.Equal("03GaragePro", Application.loadedLevelName);
		Clean();
	}

	[Fact]	// Next car shows its price; buy with enough coins owns it; without, the insufficient-funds panel; Play saves the car and opens the intro.
	public void Garage() {
		At("03Garage", false, ("totalMoney", 3000));
		Vector3 cam = Game.Obj("Main Camera").transform.position;
		Game.Do("frames 1");
		Assert.True(Active("Car0") && Active("btnPlay"));
		Assert.Equal("3000", Game.Text("lblCurrentMoney"));
		Assert.Equal("Reflective/Diffuse", Game.Obj("Car0").renderer.material.shader.name);
		Next("btnNext", 1);
		Assert.Equal("2.500", Game.Text("lblPrice"));
		Assert.True(Active("Car1") && Active("btnBuy") && !Active("Car0") && !Active("btnPlay"));
		Next("btnBuy", 1);
		Assert.Equal(1, Pref("car1"));
		Assert.Equal(500, Pref("totalMoney"));
		Assert.True(Active("btnPlay"));
		Assert.Contains(Host.oneShots, s => s.clip.name == "cashRegister");
		Next("btnNext", 1);
		Next("btnBuy", 1);
		Assert.True(Active("unsificientMenu"));
		Assert.Equal(0, Pref("car2"));
		Assert.Equal("500", Game.Text("lblCurrentMoney"));
		Game.Do("click btnCloseUnsificient\nclick btnPrev\nframes 10");
		Assert.False(Active("unsificientMenu"));
		Assert.True(Game.Obj("Platform").transform.eulerAngles.y > 0);
		Assert.NotEqual(cam, Game.Obj("Main Camera").transform.position);
		Game.Do("click btnPlay");
		Assert.True(Active("loadingPage"));
		Assert.Equal(1, Pref("selectedCar"));
		Game.Do("frames 2");
		Assert.Equal("06LevelAnim", Application.loadedLevelName);
		Clean();
	}

	[Fact]	// Lite: 13 cars, car 12 costs 200.000, an owned car shows Play; Pro: 16 cars, own prices, Pro icon from car 12, buying hides it.
	public void GaragePricesAndOwnership() {
		At("03Garage", false, ("car3", 1), ("totalMoney", 99999));
		Next("btnPrev", 1);
		Assert.Equal("200.000", Game.Text("lblPrice"));
		Assert.True(Active("Car12"));
		Next("btnNext", 4);
		Assert.True(Active("Car3") && Active("btnPlay") && !Active("btnBuy"));
		Assert.False(Game.Get<UILabel>("lblPrice").enabled);
		At("03GaragePro", true, ("totalMoney", 60000));
		Next("btnNext", 1);
		Assert.Equal("5.000", Game.Text("lblPrice"));
		Next("btnPrev", 2);
		Assert.Equal("150.000", Game.Text("lblPrice"));
		Assert.True(Active("Car15"));
		Next("btnPrev", 3);
		Assert.Equal("35.000", Game.Text("lblPrice"));
		Assert.True(Active("proIcon"));
		Next("btnNext", 1);
		Assert.Equal("60.000", Game.Text("lblPrice"));
		Next("btnBuy", 1);
		Assert.Equal(1, Pref("car13"));
		Assert.Equal(0, Pref("totalMoney"));
		Assert.True(Active("btnPlay") && !Active("proIcon"));
		Clean();
	}

	[Fact]	// Labels; a buy goes to billing, which answers unpaid: money stays; back to the main menu showing it.
	public void Store() {
		At("02Store", false, ("totalMoney", 100));
		Game.Do("frames 1");
		Assert.Equal("20,000 COINS", Game.Text("lbl_20kMoney"));
		Assert.Equal("NO ADS", Game.Text("lbl_noads"));
		Assert.Contains("20k_money", GoogleIAB.skus);
		Game.Do("click btnBuy01\nframes 2");
		Assert.Equal(20000, GoogleIABEventListener.moneyAmount);
		Assert.Equal(100, Pref("totalMoney"));
		Game.Do("click btnBack\nframes 2");
		Assert.Equal("00MainMenu", Application.loadedLevelName);
		Assert.Equal("100", Game.Text("lblMoney"));
		Clean();
	}

	[Fact]	// A paid purchase (raised by the test) credits the pack; Pro all cars unlocks 1-16 without money; no ads turns ads off.
	public void StorePaidPurchaseCredits() {
		succeeded.SetValue(null, null);	// listeners of earlier tests' stores, left by Host.Reset
		At("02Store", true, ("totalMoney", 100));
		Game.Do("frames 1");
		Paid("btnBuy03", "100k_moneyp");
		Assert.Equal(100100, Pref("totalMoney"));
		Paid("btnBuyAllCar", "open_allcarp");
		Assert.Equal(100100, Pref("totalMoney"));
		Assert.True(Enumerable.Range(1, 16).All(i => Pref("car" + i) == 1));
		Paid("btnNoAds", "no_ads");
		Game.Do("click btnBack\nframes 2");
		Assert.Equal(1, Pref("noads"));
		Assert.Equal(1, Pref("disableAds"));
		Clean();
	}

	[Fact]	// A failed ALL CARS purchase leaves nothing behind: a paid coin pack after it gives only its coins.
	public void StoreFailedPurchaseIsNotCarriedOver() {
		succeeded.SetValue(null, null);
		At("02Store", false, ("totalMoney", 100));
		Game.Do("frames 1\nclick btnBuyAllCar\nframes 1");
		Paid("btnBuy01", "20k_money");
		Assert.Equal(20100, Pref("totalMoney"));
		Assert.Equal(0, Pref("car1"));
		Clean();
	}

	[Fact]	// Control, music, sound and graphics toggles show and save; music off removes the menu music for good; back.
	public void Settings() {
		Game.Start("00MainMenu");
		Game.Do("frames 1\nclick btnSettings\nframes 2");
		Assert.Equal("WHEEL", Game.Text("lbl_control"));
		Assert.Equal("ON", Game.Text("lbl_music"));
		Assert.Equal("HIGH", Game.Text("lblGraphicDynamic"));
		Game.Do("click btnControl\nclick btnMusic\nclick btnSound\nclick btnGraphic\nframes 1");
		Assert.Equal("TILT", Game.Text("lbl_control"));
		Assert.True(Active("sprtControlAcc") && !Active("sprtControlWhell"));
		Assert.Equal("OFF", Game.Text("lbl_music"));
		Assert.Equal("OFF", Game.Text("lbl_sound"));
		Assert.Equal("LOW", Game.Text("lblGraphicDynamic"));
		Assert.False(Has("ZZMusic"));
		Assert.True(AudioListener.pause);
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { "control", "music", "sound", "qualityLow", "userGraphicSwithed" }.Select(Pref));
		Game.Do("click btnBack\nframes 2");
		Assert.Equal("00MainMenu", Application.loadedLevelName);
		Assert.False(Has("ZZMusic"));
		Clean();
	}

	[Fact]	// Toggles flip back; the player's graphics choice beats the device check; sound off pauses audio in the menu; the HUD reads tilt (no horn).
	public void SettingsTogglesAsRead() {
		At("05Settings", false, ("qualityLow", 1), ("sound", 1));
		Game.Do("frames 1\nclick btnGraphic\nclick btnSound\nclick btnSound\nclick btnControl\nclick btnControl\nclick btnControl\nframes 1");
		Assert.Equal("HIGH", Game.Text("lblGraphicDynamic"));
		Assert.Equal(new[] { 0, 1, 1 }, new[] { "qualityLow", "sound", "control" }.Select(Pref));
		SystemInfo.processorCount = 2;
		AudioListener.pause = false;
		Game.Do("load Splash\nframes 20");
		Assert.Equal("00MainMenu", Application.loadedLevelName);
		Assert.Equal(0, Pref("qualityLow"));
		Assert.True(AudioListener.pause);
		Clean();
		Game.Do("load 04NewCityLow\nframes 1");
		Assert.False(Game.Get<UISprite>("btnHorn").enabled);
	}

	[Fact]	// The chosen car and the driver spawn, the camera clip plays once, cars pass, the helper slides in and the panel rises; 10 s → gameplay.
	public void LevelIntro() {
		At("06LevelAnim", false, ("selectedCar", 5));
		Game.Do("frames 60");
		Assert.Equal(Game.Obj("carPosition").transform.position, Game.Obj("Car5(Clone)").transform.position);
		Assert.Equal(Game.Obj("manPosition").transform.position, Game.Obj("Driver(Clone)").transform.position);
		Assert.Equal(WrapMode.Once, Game.Get<Animation>("Main Camera").wrapMode);
		Assert.True(Game.Obj("PassingCar1").transform.position.z > 5 && Game.Obj("PassingCar2").transform.position.z < -5);
		Assert.Equal(1420, Game.Get<UISprite>("nurseSprite").rightAnchor.absolute);
		Assert.Equal(-1135, Game.Get<UISprite>("talkPanel").topAnchor.absolute);
		Game.Do("frames 230");
		Assert.Equal("06LevelAnim", Application.loadedLevelName);
		Clean();
		Game.Do("frames 20");
		Assert.Equal("04NewCityLow", Application.loadedLevelName);
	}

	[Fact]	// Missions 1, 3, 8 force car 13 in Lite; Pro forces 17-19 for missions 10-12, else the garage's car; the Pro intro ends in 04NewCityLowPro.
	public void IntroCarByMission() {
		At("06LevelAnim", false, ("currentLevel", 3), ("selectedCar", 2));
		Assert.True(Has("Car13(Clone)") && !Has("Car2(Clone)"));
		At("06LevelAnimPro", true, ("currentLevel", 11), ("selectedCar", 2));
		Assert.True(Has("CarPro18(Clone)") && !Has("CarPro2(Clone)"));
		At("06LevelAnimPro", true, ("currentLevel", 4), ("selectedCar", 15));
		Assert.True(Has("CarPro15(Clone)"));
		Clean();
		Game.Do("frames 310");
		Assert.Equal("04NewCityLowPro", Application.loadedLevelName);
	}

	[Fact]	// Pro: the menu music stops in Pro gameplay as in Lite, and the Pro garage's cars get the reflective shader.
	public void ProMusicAndGarageShader() {
		At("00MainMenu", true, ("currentLevel", 1));
		Game.Do("frames 2\nload 06LevelAnimPro\nframes 310");
		Assert.Equal("04NewCityLowPro", Application.loadedLevelName);
		Assert.False(Has("ZZMusic"));
		At("03GaragePro", true);
		Assert.Equal("Reflective/Diffuse", Game.Obj("Car0").renderer.material.shader.name);
	}

	[Fact]	// Pro main menu: Pro flag saved, Pro link hidden, first-coins reward shown; noads turns off the interstitial and the mission-select banner.
	public void ProFlagsAndNoAds() {
		AdMobAndroid.bannerShown = false;
		At("00MainMenu", true, ("isPro", 0), ("noads", 1));
		Game.Do("frames 1");
		Assert.Equal(1, Pref("isPro"));
		Assert.Equal(1, Pref("disableAds"));
		Assert.True(!Active("btnPro") && !Active("layer7Pro") && Active("rewardMoney"));
		int shown = AdMobAndroid.interstitialsShown;
		Game.Do("click btnStart\nframes 2");
		Assert.Equal("01LevelSelectPro", Application.loadedLevelName);
		Assert.Equal(shown, AdMobAndroid.interstitialsShown);
		Assert.False(AdMobAndroid.bannerShown);
		Clean();
	}

	[Fact]	// LANG picks the translation (Turkish with its fixed mission titles, German), any other language falls back to English.
	public void LanguageChoiceAndFallback() {
		string old = Environment.GetEnvironmentVariable("LANG");
		try {
			Environment.SetEnvironmentVariable("LANG", "tr_TR.UTF-8");
			At("00MainMenu", true);
			Game.Do("frames 1");
			Assert.Equal("OYNA", Game.Text("lbl_play"));
			Assert.Equal("OYUNCU", Game.Text("lblUsername"));
			Game.Do("click btnStart\nframes 2");
			Next("btnNextMission", 10);
			Assert.Equal("OTOBÜS GÖREVİ", Game.Text("levelTitle"));
			Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
			Game.Do("load 00MainMenu\nframes 1");
			Assert.Equal("SPIELEN", Game.Text("lbl_play"));
			Game.Do("click btnSettings\nframes 2");
			Assert.Equal("GRAPHIC", Game.Text("lblGraphicStatic"));
			Environment.SetEnvironmentVariable("LANG", "nl_NL.UTF-8");
			Game.Do("load 00MainMenu\nframes 1");
			Assert.Equal("PLAY", Game.Text("lbl_play"));
			Assert.Equal("English", PlayerPrefs.GetString("assetString"));
			Game.Do("click btnStore\nframes 2");
			Assert.Equal("ALL CARS", Game.Text("lbl_allCars"));
		} finally {
			Environment.SetEnvironmentVariable("LANG", old);
		}
		Clean();
	}

	[Fact]	// Five-finger gesture 5-4-3-2-1-5 (3 frames each) gives money, every car and mission; a broken sequence gives nothing.
	public void FiveFingerGesture() {
		At("01LevelSelectPro", true, ("totalMoney", 10));
		Game.Do("touches 5\nframes 3\ntouches 3\nframes 3\ntouches 2\nframes 3\ntouches 1\nframes 3\ntouches 5\nframes 3\ntouches 0\nframes 1");
		Assert.Equal(10, Pref("totalMoney"));
		At("01LevelSelectPro", true, ("totalMoney", 10));
		Game.Do("type lblUsernameInput Ali");
		foreach (int n in new[] { 5, 4, 3, 2, 1, 5 }) Game.Do("touches " + n + "\nframes 3");
		Game.Do("touches 0\nframes 2");
		Assert.Equal(5000000, Pref("totalMoney"));
		Assert.Equal("Ali", PlayerPrefs.GetString("KING OF THE CITY"));
		Assert.True(Enumerable.Range(1, 16).All(i => Pref("car" + i) == 1));
		Assert.True(Enumerable.Range(1, 10).All(i => Pref("level" + i + "Score") == 1));
		Assert.Equal("5000000", Game.Text("lblMoneyDynamic"));
		Clean();
	}

	[Fact]	// Username entry: closing with an empty entry keeps the default; a typed name is saved and shown in the menu, mission select and garage.
	public void UsernameEntry() {
		At("00MainMenu", true);
		Game.Do("frames 1\nclick btnAvatarMenu");
		Assert.True(Active("avatarMenu"));
		Game.Do("click btnClose\nframes 1");
		Assert.False(Active("avatarMenu"));
		Assert.False(PlayerPrefs.HasKey("username"));
		Assert.Equal("PLAYER", Game.Text("lblUsername"));
		Game.Do("click btnAvatarMenu\ntype lblUsernameInput Ali\nclick btnClose\nframes 1");
		Assert.Equal("Ali", Game.Text("lblUsername"));
		Assert.Equal("Ali", PlayerPrefs.GetString("username"));
		Game.Do("click btnStart\nframes 2");
		Assert.Equal("Ali", Game.Text("lblUsername"));
		Game.Do("click btnSelectMission\nframes 2");
		Assert.Equal("Ali", Game.Text("lblUsernameMenu"));
		Clean();
	}
}

// The build list, as the game's build settings would have it; each scene is built in code when loaded.
using System;
using UnityEngine;

public static class Scenes {
	// The Pro app: MainMenuControl.isPro is set in its main menu scene.
	public static bool pro;

	public static readonly string[] names = { "Splash", "Loading", "00MainMenu", "01LevelSelect", "01LevelSelectPro", "02Store",
		"03Garage", "03GaragePro", "04NewCityLow", "04NewCityLowPro", "05Settings", "06LevelAnim", "06LevelAnimPro", "Sample", "Waypoints" };

	static readonly Action[] builders = { MenuScenes.Splash, MenuScenes.Loading, MenuScenes.MainMenu, MenuScenes.LevelSelect, MenuScenes.LevelSelect, MenuScenes.Store,
		MenuScenes.Garage, MenuScenes.Garage, CityScene.Build, CityScene.Build, MenuScenes.Settings, MenuScenes.LevelAnim, MenuScenes.LevelAnim, DemoScenes.Sample, DemoScenes.Waypoints };

	public static void Register(bool isPro) {
		pro = isPro;
		for (int i = 0; i < names.Length; i++) Host.AddScene(names[i], builders[i]);
	}
}

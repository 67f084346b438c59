// Builders of the menu scenes (to be written).
static class MenuScenes {
	public static void Splash() { }
	public static void Loading() { }
	public static void MainMenu() { }
	public static void LevelSelect() { }
	public static void Store() { }
	public static void Garage() { }
	public static void Settings() { }
	public static void LevelAnim() { }
}

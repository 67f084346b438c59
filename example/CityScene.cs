// Builder of the gameplay scene (to be written).
static class CityScene {
	public static void Build() { Traffic.Build(); }
}

// Builders of the camera demo and the waypoint scenes (to be written).
static class DemoScenes {
	public static void Sample() { }
	public static void Waypoints() { }
}

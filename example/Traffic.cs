// The city traffic part of the gameplay scene (to be written).
static class Traffic {
	public static void Build() { }
}

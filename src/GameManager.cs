public static class GameManager
{
	public static readonly BuildInfo BUILD = new BuildInfo();
	public static bool VIBRATION = true;
}

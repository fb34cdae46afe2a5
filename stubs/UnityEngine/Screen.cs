// A plain stand-in for the Unity engine: Screen (its size set by the host).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 960; // setter: stand-in's own
		public static int height { get; set; } = 640; // setter: stand-in's own
	}
}

// A plain stand-in for the Unity engine: Time (game time, advanced by Engine.Step in fixed frames).
namespace UnityEngine
{
	public static class Time
	{
		internal static double s_time, s_real;

		public static float time { get { return (float)s_time; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		// Game time: no wall clock is read.
		public static float realtimeSinceStartup { get { return (float)s_real; } }

		internal static void NextFrame()
		{
			deltaTime = Engine.FrameTime * timeScale;
			s_time += deltaTime;
			s_real += Engine.FrameTime;
			frameCount++;
		}

		internal static void Clear()
		{
			s_time = s_real = 0;
			deltaTime = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}

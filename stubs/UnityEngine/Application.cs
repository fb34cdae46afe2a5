// A plain stand-in for the Unity engine: Application (platform facts settable by the host; Quit is recorded).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string s_persistentDataPath = Path.Combine(Path.GetTempPath(), "UnityStandIn-" + Environment.UserName, "persistent");

		public static bool isEditor { get; set; } // setter: stand-in's own
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer; // setter: stand-in's own
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English; // setter: stand-in's own

		// Created on first use, as Unity does.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(s_persistentDataPath); return s_persistentDataPath; }
			set { s_persistentDataPath = value; } // stand-in's own
		}

		public static bool HostQuitRequested; // stand-in's own

		public static void Quit() { HostQuitRequested = true; }
	}

	// Unity 4's values that the project names; one name per value so ToString is plain.
	public enum RuntimePlatform
	{
		IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WP8Player = 21, BB10Player = 22
	}

	public enum SystemLanguage
	{
		Arabic = 1, Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Russian = 30, Spanish = 34,
		ChineseSimplified = 40, ChineseTraditional = 41
	}
}

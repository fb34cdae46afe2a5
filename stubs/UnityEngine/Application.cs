// A plain stand-in for the Unity engine: Application (platform facts settable by the host; Quit and OpenURL are recorded).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string s_persistentDataPath = Path.Combine(Path.GetTempPath(), "UnityStandIn-" + Environment.UserName, "persistent");

		public static bool isEditor { get; set; } // setter: stand-in's own
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer; // setter: stand-in's own
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English; // setter: stand-in's own
		public static bool isPlaying { get { return true; } }
		public static string dataPath { get { return Path.Combine(Environment.CurrentDirectory, "Assets"); } }

		// Created on first use, as Unity does.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(s_persistentDataPath); return s_persistentDataPath; }
			set { s_persistentDataPath = value; } // stand-in's own
		}

		public static bool HostQuitRequested; // stand-in's own
		public static readonly List<string> HostOpenedURLs = new List<string>(); // stand-in's own

		public static void Quit() { HostQuitRequested = true; }
		public static void OpenURL(string url) { HostOpenedURLs.Add(url); }
	}

	// Unity 4's list (with 5.0's LinuxEditor and WebGLPlayer); one name per value so ToString is plain.
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, NaCl = 12, LinuxPlayer = 13,
		FlashPlayer = 15, LinuxEditor = 16, WebGLPlayer = 17, MetroPlayerX86 = 18, MetroPlayerX64 = 19, MetroPlayerARM = 20,
		WP8Player = 21, BB10Player = 22, TizenPlayer = 23, PSP2 = 24, PS4 = 25, PSM = 26, XboxOne = 27
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
		Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
		Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22,
		Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
		Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
		Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
	}
}

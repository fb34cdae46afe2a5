// A plain stand-in for the Unity engine: PlayerPrefs (kept in memory, written to <persistentDataPath>/PlayerPrefs.txt by Save).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity also writes prefs to disk when the application quits, but here they reach the file
		/// only when Save is called.
		/// </summary>
		static Dictionary<string, object> s_values;

		/// <summary>
		/// Unity keeps prefs in the registry on Windows and in a plist on macOS; this stub always
		/// uses a text file under persistentDataPath.
		/// </summary>
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		// Drops the memory copy; the next access reads the file again (Engine.Reset).
		public static void HostForget() { s_values = null; } // stand-in's own

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null) s_values = Load();
				return s_values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		/// <summary>
		/// Unlike Unity, this stub has no SetString, so stored strings come only from the file read
		/// by Load.
		/// </summary>
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

		// A key stored with another type reads as the default, as in Unity.
		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		// One line per key: type letter, tab, escaped key, tab, escaped value.
		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Values)
			{
				string type, text;
				if (kv.Value is int) { type = "i"; text = ((int)kv.Value).ToString(CultureInfo.InvariantCulture); }
				else if (kv.Value is float) { type = "f"; text = ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture); }
				else { type = "s"; text = (string)kv.Value; }
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		static Dictionary<string, object> Load()
		{
			var d = new Dictionary<string, object>();
			string path = FilePath;
			if (!File.Exists(path)) return d;
			foreach (string line in File.ReadAllText(path, Encoding.UTF8).Split('\n'))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), text = Unescape(p[2]);
				if (p[0] == "i") d[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (p[0] == "f") d[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else d[key] = text;
			}
			return d;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}
}

using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// PlayerPrefs read with a found flag. Values are stored under the caller's own key names, so
	/// PlayerPrefs.HasKey tells whether one was saved.
	/// </summary>
	public static class PlayerPrefsX
	{
		/// <summary>
		/// Values are kept plain in PlayerPrefs, which loads itself, so there is nothing to set up.
		/// </summary>
		public static void Init()
		{
		}

		public static bool GetInt(string key, out int value)
		{
			value = PlayerPrefs.GetInt(key, 0);
			return PlayerPrefs.HasKey(key);
		}

		public static bool GetFloat(string key, out float value)
		{
			value = PlayerPrefs.GetFloat(key, 0f);
			return PlayerPrefs.HasKey(key);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			PlayerPrefs.SetFloat(key, value);
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
}

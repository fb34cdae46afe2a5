using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// Screen measures and the screen capture.
	/// </summary>
	public static class UI
	{
		public static float aspectRatio
		{
			get
			{
				return (float)Screen.width / Screen.height;
			}
		}

		public static float inverseScreenWidth
		{
			get
			{
				return 1f / Screen.width;
			}
		}

		public static float inverseScreenHeight
		{
			get
			{
				return 1f / Screen.height;
			}
		}

		/// <summary>
		/// A new texture, the size of the screen, holding what the screen shows.
		/// </summary>
		public static Texture2D TakeScreenShot(Camera cam)
		{
			Texture2D shot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
			shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			shot.Apply();
			return shot;
		}
	}
}

// A plain stand-in for the social-sharing plug-in that sat on the paint view's prefab: it receives
// the paint view's SendMessage calls and records each one; only Share_Save does real work (it
// writes the picture as a PNG file under Application.persistentDataPath).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SocialShareReceiver : MonoBehaviour
{
	// The name of every call received, in order.
	public static List<string> Calls = new List<string>();
	public static string LastSavedFile;

	void Share_FB(Texture2D picture)
	{
		Calls.Add("Share_FB");
	}

	void Share_Twitter(Texture2D picture)
	{
		Calls.Add("Share_Twitter");
	}

	void Share_Mail(Texture2D picture)
	{
		Calls.Add("Share_Mail");
	}

	void LogOutFB()
	{
		Calls.Add("LogOutFB");
	}

	void HomeCallBack()
	{
		Calls.Add("HomeCallBack");
	}

	void Share_Save(Texture2D picture)
	{
		Calls.Add("Share_Save");
		if(picture == null)
		{
			Debug.LogWarning("Share_Save: no picture to save");
			return;
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		LastSavedFile = Path.Combine(Application.persistentDataPath, "PaintView_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
		File.WriteAllBytes(LastSavedFile, picture.EncodeToPNG());
	}
}

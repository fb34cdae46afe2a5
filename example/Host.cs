using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using PRIDALIN;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The typed commands of the host: a player's clicks, drags and keys on the built scene, waiting, and
/// what the screen and the saved prefs show. Frames are 1/60 s of game time.
/// </summary>
public class Host
{
	/// <summary>Frames a drag takes from its press to its release point.</summary>
	public const int DragFrames = 10;

	/// <summary>Presses and releases at the screen point of the named active object in view.</summary>
	public string Click(string name)
	{
		Vector3 p;
		string error = Point(name, out p);
		if (error != null) return error;
		Input.HostMousePosition = p;
		Input.HostSetMouseButton(0, true);
		Engine.Step();
		Input.HostSetMouseButton(0, false);
		Engine.Step();
		return "clicked " + name;
	}

	/// <summary>Presses on the named object, moves to world x, y over DragFrames frames, releases there.</summary>
	public string Drag(string name, float x, float y)
	{
		Vector3 from;
		string error = Point(name, out from);
		if (error != null) return error;
		Vector3 to = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f));
		Input.HostMousePosition = from;
		Input.HostSetMouseButton(0, true);
		Engine.Step();
		for (int i = 1; i <= DragFrames; i++)
		{
			Input.HostMousePosition = Vector3.Lerp(from, to, (float)i / DragFrames);
			Engine.Step();
		}
		Input.HostSetMouseButton(0, false);
		Engine.Step();
		return "dragged " + name + " to " + F(x) + " " + F(y);
	}

	/// <summary>Holds a key (a KeyCode name, e.g. Escape) for one frame, then releases it.</summary>
	public string Key(string name)
	{
		KeyCode k;
		if (!Enum.TryParse(name, true, out k)) return "no key named " + name;
		Input.HostSetKey(k, true);
		Engine.Step();
		Input.HostSetKey(k, false);
		Engine.Step();
		return "key " + k;
	}

	public string Wait(float seconds)
	{
		Engine.Run(seconds);
		return "waited " + F(seconds) + " s";
	}

	/// <summary>Where the colliders in view stood at the last show.</summary>
	readonly Dictionary<Collider, Vector3> seen = new Dictionary<Collider, Vector3>();

	/// <summary>What a player sees: the view, the enabled screen, the visible texts, stars, coins, sound.</summary>
	public string Show()
	{
		Vector3 c = Camera.main.transform.position;
		var sb = new StringBuilder();
		sb.Append("camera: ").Append(F(c.x)).Append(' ').Append(F(c.y)).Append(" (").Append(SceneTable.ViewName(c.x)).Append(")\n");
		sb.Append("screen: ").Append(string.Join(" ", Scene.Screens.Where(s => s && s.enabled).Select(s => s.GetType().Name))).Append('\n');
		var texts = Object.FindObjectsOfType<TextMesh>().Where(t => InView(t.transform.position) && Shown(t.gameObject));
		sb.Append("texts: ").Append(string.Join(" | ", texts.Select(t => t.name + "=" + t.text))).Append('\n');
		// What moved since the last show: a player sees a mouse run, a typed player shows twice.
		var colliders = Object.FindObjectsOfType<Collider>().Where(k => k.enabled && InView(k.transform.position)).ToList();
		sb.Append("moved: ").Append(string.Join(" ", colliders.Where(k => seen.ContainsKey(k) && seen[k] != k.transform.position).Select(k => k.name))).Append('\n');
		seen.Clear();
		foreach (Collider k in colliders) seen[k] = k.transform.position;
		sb.Append("music: ").Append(Scene.Refs.ScriptOfHome.GetComponent<AudioSource>().isPlaying ? "on" : "off").Append('\n');
		string view = SceneTable.ViewName(c.x);
		if (view == "Home")
		{
			Home_script h = Scene.Refs.ScriptOfHome;
			Texture title = h.TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture;
			sb.Append("title: ").Append(title ? title.name : "none").Append('\n');
			sb.Append("exit popup: ").Append(InView(h.Exitpop_screen.position) ? "shown" : "hidden").Append('\n');
		}
		if (view == "Menu")
		{
			MenuScript m = Scene.Refs.ScriptOfMenu;
			int marker = Array.FindIndex(m.cheese, g => g.activeSelf) + 1;
			sb.Append("board: ").Append(MenuScript.levelBoardNum).Append(" (marker ").Append(marker).Append(", level x ").Append(F(m.Level.localPosition.x)).Append(")\n");
			sb.Append("locked: ").Append(string.Join(" ", new[] { m.Transparent2, m.Transparent3, m.Transparent4 }.Where(g => g.activeInHierarchy).Select(g => g.name))).Append('\n');
			sb.Append("stars: ").Append(string.Join(" ", Enumerable.Range(0, 32).Select(i => (i + 1) + ":" + m.GameNo[i]._star_star.Count(g => g.activeSelf)))).Append('\n');
			sb.Append("interstitials asked: ").Append(PRIDALIN.Ads.PRIDALINAdmanager.Instance.InterstitialRequests).Append('\n');
		}
		if (view == "Score")
		{
			ScoreMain s = Scene.Refs.ScriptOfScore;
			sb.Append("stars won: ").Append(s.bigstar.Count(g => g.GetComponent<Renderer>().material.mainTexture == s.bigstarimg2)).Append('\n');
			sb.Append("best stars: ").Append(s.smallstar.Count(g => g.GetComponent<Renderer>().material.mainTexture == s.smallstarimg2)).Append('\n');
		}
		sb.Append("coins: ").Append(ScoreMain.TotalCoin).Append("  stars: ").Append(ScoreMain.TotalStar);
		return sb.ToString();
	}

	/// <summary>The saved prefs the game uses, with their values.</summary>
	public string Prefs()
	{
		var keys = new List<string> { "TotalCoinPrefx", "TotalStarPrefx", "Transparent2", "Transparent3", "Transparent4" };
		for (int n = 1; n <= 32; n++) { keys.Add("star_prefs_game" + n); keys.Add("score_prefs_game" + n); }
		var lines = new List<string>();
		foreach (string k in keys.Where(PlayerPrefs.HasKey))
		{
			string s = PlayerPrefs.GetString(k, null);
			int i = PlayerPrefs.GetInt(k, int.MinValue);
			lines.Add(k + "=" + (s ?? (i != int.MinValue ? i.ToString(CultureInfo.InvariantCulture) : F(PlayerPrefs.GetFloat(k)))));
		}
		return lines.Count == 0 ? "(no prefs)" : string.Join("\n", lines);
	}

	/// <summary>One command line: click NAME | drag NAME X Y | key NAME | wait SECONDS | show | prefs.</summary>
	public string Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		float a, b;
		switch (w[0].ToLowerInvariant())
		{
			case "click": if (w.Length == 2) return Click(w[1]); break;
			case "key": if (w.Length == 2) return Key(w[1]); break;
			case "drag": if (w.Length == 4 && Num(w[2], out a) && Num(w[3], out b)) return Drag(w[1], a, b); break;
			case "wait": if (w.Length == 2 && Num(w[1], out a)) return Wait(a); break;
			case "show": return Show();
			case "prefs": return Prefs();
		}
		return "commands: click NAME | drag NAME X Y | key NAME | wait SECONDS | show | prefs | quit";
	}

	/// <summary>The screen point of the named active object; of several, the one in the camera's view.</summary>
	string Point(string name, out Vector3 point)
	{
		point = Vector3.zero;
		Transform[] found = Object.FindObjectsOfType<Transform>().Where(t => t.name == name).ToArray();
		if (found.Length == 0) return "no active object named " + name;
		// Seen through the main camera, else through another enabled one drawn over it (Game 31's pool camera).
		foreach (Camera cam in new[] { Camera.main }.Concat(Object.FindObjectsOfType<Camera>().Where(c => c.enabled && c != Camera.main)))
		{
			Transform t0 = found.FirstOrDefault(t => InView(t.position, cam));
			if (t0 == null) continue;
			point = cam.WorldToScreenPoint(t0.position);
			point.z = 0f;
			return null;
		}
		return name + " is not in view";
	}

	static bool InView(Vector3 p, Camera cam = null)
	{
		if (cam == null) cam = Camera.main;
		float h = cam.orthographicSize, w = h * cam.aspect;
		Vector3 c = cam.transform.position;
		return Mathf.Abs(p.x - c.x) <= w && Mathf.Abs(p.y - c.y) <= h;
	}

	static bool Shown(GameObject go)
	{
		Renderer r = go.GetComponent<Renderer>();
		return r == null || r.enabled;
	}

	static bool Num(string s, out float v) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v); }

	static string F(float v) { return v.ToString("0.###", CultureInfo.InvariantCulture); }
}

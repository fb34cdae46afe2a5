using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PRIDALIN;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the game's one scene in code, as the editor would: a camera, one object per screen script,
/// the child roots that AllRefrence names, blank placeholders for unassigned fields, and a button
/// collider for each handler. SceneTable holds what only a scene knows (positions, lengths, limits).
/// </summary>
public static class Scene
{
	public static GameObject Root;
	public static Camera Cam;
	public static AllRefrence Refs;
	/// <summary>Screen scripts in AllRefrence order (Home, Menu, Score, games 1..32).</summary>
	public static readonly List<MonoBehaviour> Screens = new List<MonoBehaviour>();
	/// <summary>Each screen's child root (HomeChild, MenuChild, ScoreChild, MiniGame_N_Child).</summary>
	public static readonly Dictionary<MonoBehaviour, GameObject> Roots = new Dictionary<MonoBehaviour, GameObject>();
	static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
	static readonly HashSet<Object> placeholders = new HashSet<Object>();

	/// <summary>The handler prefixes that a click on a collider named X reaches (ProcessInput, Home's and games 22/23's own raycasts).</summary>
	static readonly string[] prefixes = { "Action_", "Plane_", "Button_" };
	/// <summary>Handled once, under ScoreChild in the Score view, for every game.</summary>
	static readonly string[] scoreButtons = { "MenuMainBtn", "ResetMainBtn" };

	public static AllRefrence Build()
	{
		Engine.Reset();
		InputX.enabled = true; // a fresh start, as when the game is launched
		Screens.Clear(); Roots.Clear(); buttons.Clear(); placeholders.Clear();
		Root = new GameObject("Scene");
		Root.SetActive(false);
		GameObject camGo = Child("Main Camera", Root.transform, new Vector3(SceneTable.Home, 1f, -10f));
		camGo.tag = "MainCamera";
		Cam = camGo.AddComponent<Camera>();
		Cam.orthographic = true;
		Cam.orthographicSize = 5f;
		Refs = Child("AllRefrence", Root.transform, Vector3.zero).AddComponent<AllRefrence>();

		// One always-active object per screen script, and the child root that AllRefrence names.
		foreach (FieldInfo f in typeof(AllRefrence).GetFields())
		{
			if (!f.Name.StartsWith("ScriptOf") || f.Name.StartsWith("ScriptOfPump")) continue;
			GameObject go = Child(f.FieldType.Name, Root.transform, Vector3.zero);
			go.AddComponent<AudioSource>();
			var s = (MonoBehaviour)go.AddComponent(f.FieldType);
			f.SetValue(Refs, s);
			string n = f.Name.Substring("ScriptOf".Length);
			string rootName = n.StartsWith("Game") ? "MiniGame_" + n.Substring(4) + "_Child" : n + "Child";
			GameObject root = Child(rootName, Root.transform, Vector3.zero);
			typeof(AllRefrence).GetField(rootName).SetValue(Refs, root);
			Screens.Add(s);
			Roots[s] = root;
			bool home = s is Home_script;
			s.enabled = home;
			root.SetActive(home);
		}

		// The Score view's buttons, once; then each screen's own, in a grid inside its view.
		LayOut(Refs.ScriptOfScore, scoreButtons);
		foreach (MonoBehaviour s in Screens)
		{
			var names = new List<string>();
			foreach (MethodInfo m in s.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				foreach (string p in prefixes)
					if (m.Name.StartsWith(p) && m.GetParameters().Length == 0)
					{
						string x = m.Name.Substring(p.Length);
						if (!names.Contains(x) && !scoreButtons.Contains(x)) names.Add(x);
					}
			LayOut(s, names);
		}

		foreach (MonoBehaviour s in Screens) Fill(s, s, 0);
		Fill(Refs, Refs, 0);
		SceneTable.Apply(Refs);
		Root.SetActive(true);
		return Refs;
	}

	/// <summary>The camera x of a screen's own view.</summary>
	public static float Spot(MonoBehaviour s)
	{
		if (s is Home_script) return SceneTable.Home;
		if (s is MenuScript) return SceneTable.Menu;
		if (s is ScoreMain) return SceneTable.Score;
		return SceneTable.GameSpot(Screens.IndexOf(s) - 2);
	}

	/// <summary>The collider a click named <paramref name="name"/> reaches on screen <paramref name="s"/>.</summary>
	public static GameObject Button(MonoBehaviour s, string name)
	{
		GameObject go;
		if (scoreButtons.Contains(name)) s = Refs.ScriptOfScore;
		return buttons.TryGetValue(s.GetType().Name + "." + name, out go) ? go : null;
	}

	/// <summary>The object a field of a script holds (a GameObject, or a component's GameObject).</summary>
	public static GameObject Obj(object script, string field)
	{
		object v = script.GetType().GetField(field).GetValue(script);
		return v is GameObject ? (GameObject)v : v is Component ? ((Component)v).gameObject : null;
	}

	/// <summary>Points a field at <paramref name="go"/> (itself, its transform or its component of the field's type,
	/// added if missing); the blank placeholder the field held is destroyed.</summary>
	public static void Wire(object script, string field, GameObject go)
	{
		FieldInfo f = script.GetType().GetField(field);
		var old = f.GetValue(script) as Object;
		Object oldObject = old is Component ? ((Component)old).gameObject : old;
		f.SetValue(script, Value(f.FieldType, go));
		if (oldObject && placeholders.Contains(oldObject) && Obj(script, field) != oldObject) Object.DestroyImmediate(oldObject);
	}

	/// <summary>Gives an array field a new length; kept elements stay, new ones get placeholders.</summary>
	public static void Resize(MonoBehaviour script, string field, int length)
	{
		FieldInfo f = script.GetType().GetField(field);
		var old = (Array)f.GetValue(script);
		Array a = Array.CreateInstance(f.FieldType.GetElementType(), length);
		for (int i = 0; i < length && old != null && i < old.Length; i++) a.SetValue(old.GetValue(i), i);
		f.SetValue(script, a);
		Fill(script, script, 0);
	}

	/// <summary>Places an object at world x, y, z, with a scale (z scale 1), under a parent when given.</summary>
	public static GameObject Put(GameObject go, float x, float y, float z, float w = 0f, float h = 0f, Transform parent = null)
	{
		if (parent != null) go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		if (w > 0f) go.transform.localScale = new Vector3(w, h, 1f);
		return go;
	}

	// The strip of each view kept free of colliders, where the start quad lies: y -4 .. -1.
	public const float StripY = -2.5f, StripH = 3f;

	/// <summary>Box colliders with the button component, named after the handlers, in a grid in the view's upper part.</summary>
	static void LayOut(MonoBehaviour s, IList<string> names)
	{
		if (names.Count == 0) return;
		float x0 = Spot(s);
		int cols = Math.Min(names.Count, 6), rows = (names.Count + cols - 1) / cols;
		float cw = 14f / cols, ch = 6.8f / rows;
		for (int i = 0; i < names.Count; i++)
		{
			float x = x0 - 7f + cw * (i % cols + 0.5f), y = 5.8f - ch * (i / cols + 0.5f);
			GameObject go = Child(names[i], Roots[s].transform, new Vector3(x, y, 0f));
			go.transform.localScale = new Vector3(Math.Min(cw * 0.8f, 2f), Math.Min(ch * 0.8f, 1.2f), 1f);
			go.AddComponent<BoxCollider>();
			Look(go);
			// Only an Action_ handler is reached through the button component (ProcessInput); Plane_/Button_ through the screen's own raycast.
			if (scoreButtons.Contains(names[i]) || s.GetType().GetMethod("Action_" + names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
				go.AddComponent<ButtonX>();
			buttons[s.GetType().Name + "." + names[i]] = go;
		}
	}

	/// <summary>Every public field left unassigned gets a blank placeholder, as the Inspector would hold.</summary>
	static void Fill(object script, MonoBehaviour owner, int depth)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.IsInitOnly || f.IsNotSerialized || f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
			object v = f.GetValue(script);
			if (f.FieldType.IsArray)
			{
				Type e = f.FieldType.GetElementType();
				var a = (Array)v;
				if (a == null)
				{
					a = Array.CreateInstance(e, SceneTable.Length(script.GetType().Name + "." + f.Name));
					f.SetValue(script, a);
				}
				if (e.IsValueType) continue;
				for (int i = 0; i < a.Length; i++)
					if (a.GetValue(i) == null || a.GetValue(i) is Object && !(Object)a.GetValue(i))
						a.SetValue(Blank(e, f.Name + "[" + i + "]", owner, depth), i);
			}
			else if (v == null || v is Object && !(Object)v)
				f.SetValue(script, Blank(f.FieldType, f.Name, owner, depth));
			else if (depth < 3 && !(v is Object) && f.FieldType.IsSerializable && !f.FieldType.IsValueType && f.FieldType != typeof(string))
				Fill(v, owner, depth + 1);
		}
	}

	static object Blank(Type t, string name, MonoBehaviour owner, int depth)
	{
		Transform root = Roots.ContainsKey(owner) ? Roots[owner].transform : Root.transform;
		float spot = Roots.ContainsKey(owner) ? Spot(owner) : SceneTable.Home;
		if (t == typeof(string)) return "";
		if (t == typeof(Camera)) return Cam;
		if (t == typeof(AllRefrence)) return Refs;
		MonoBehaviour screen = Screens.FirstOrDefault(s => s.GetType() == t);
		if (screen != null) return screen;
		if (t == typeof(Material)) return Named(new Material(Shader.Find("Diffuse")), name);
		if (t == typeof(Texture) || t == typeof(Texture2D)) return Named(new Texture2D(4, 4), name);
		if (t == typeof(AudioClip)) return AudioClip.Create(name, 4410, 1, 44100, false);
		if (t == typeof(AnimationCurve)) return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
		if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
		{
			if (t.IsAbstract && t != typeof(Collider) && t != typeof(Renderer) || t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component)) return null;
			// A field named like a handler of its screen (case aside) is that handler's collider object.
			GameObject button = Roots.ContainsKey(owner) ? buttons.Where(b => b.Key.StartsWith(owner.GetType().Name + ".") && string.Equals(b.Key.Substring(owner.GetType().Name.Length + 1), name, StringComparison.OrdinalIgnoreCase)).Select(b => b.Value).FirstOrDefault() : null;
			if (button) return Value(t, button);
			GameObject go = Child(name, root, new Vector3(spot, 1f, 1f));
			placeholders.Add(go);
			// A field that holds a collider is kept out of the view, so it never covers a button.
			if (typeof(Collider).IsAssignableFrom(t)) go.transform.position = new Vector3(spot, -30f, 1f);
			// A start quad lies in the view's free strip.
			if (name == "rectOriginal" || name == "rectorg") Put(go, spot, StripY, 1f, 14f, StripH);
			if (t != typeof(MeshRenderer) && t != typeof(Renderer)) Look(go);
			object c = Value(t, go);
			if (c is MonoBehaviour && !Screens.Contains((MonoBehaviour)c) && depth < 3) Fill(c, owner, depth + 1);
			return c;
		}
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
		if (t.IsClass && t.IsSerializable && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
		{
			object o = Activator.CreateInstance(t);
			if (depth < 3) Fill(o, owner, depth + 1);
			return o;
		}
		return null;
	}

	/// <summary>The value a field of type <paramref name="t"/> takes from an object: itself, its transform, or its component.</summary>
	static object Value(Type t, GameObject go)
	{
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		Component c = go.GetComponent(t);
		if (c) return c;
		if (t == typeof(Collider)) t = typeof(BoxCollider);
		if (t == typeof(Renderer)) t = typeof(MeshRenderer);
		c = go.AddComponent(t);
		if (c is TextMesh && !go.GetComponent<Renderer>()) go.AddComponent<MeshRenderer>();
		return c;
	}

	/// <summary>A renderer with its own material, which the scripts read and retexture.</summary>
	static void Look(GameObject go)
	{
		if (go.GetComponent<Renderer>()) return;
		go.AddComponent<MeshRenderer>().sharedMaterial = Named(new Material(Shader.Find("Diffuse")), go.name);
	}

	static T Named<T>(T o, string name) where T : Object { o.name = name; return o; }

	static GameObject Child(string name, Transform parent, Vector3 position)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}
}

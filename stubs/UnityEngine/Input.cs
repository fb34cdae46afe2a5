// A plain stand-in for the Unity engine: Input (set by the host), KeyCode, Touch and the engine's OnMouse* messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch { }

	public enum KeyCode
	{
		Escape = 27, Delete = 127, End = 279, Mouse0 = 323
	}

	public static class Input
	{
		public static Vector3 HostMousePosition; // stand-in's own
		public static Touch[] HostTouches; // stand-in's own

		// Held as the host set it; read at the start of each frame, the edges from the frame before.
		static readonly HashSet<int> s_held = new HashSet<int>(), s_now = new HashSet<int>(), s_before = new HashSet<int>();

		public static void HostSetMouseButton(int button, bool held) { Set((int)KeyCode.Mouse0 + button, held); } // stand-in's own
		public static void HostSetKey(KeyCode key, bool held) { Set((int)key, held); } // stand-in's own
		static void Set(int code, bool held) { if (held) s_held.Add(code); else s_held.Remove(code); }

		public static Vector3 mousePosition { get { return HostMousePosition; } }
		public static Touch[] touches { get { return HostTouches != null ? (Touch[])HostTouches.Clone() : new Touch[0]; } }

		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static bool GetKey(KeyCode key) { return s_now.Contains((int)key); }
		public static bool GetKeyDown(KeyCode key) { return s_now.Contains((int)key) && !s_before.Contains((int)key); }
		public static bool GetKeyUp(KeyCode key) { return !s_now.Contains((int)key) && s_before.Contains((int)key); }

		// Engine.Step, first thing in a frame.
		internal static void NextFrame()
		{
			s_before.Clear(); s_before.UnionWith(s_now);
			s_now.Clear(); s_now.UnionWith(s_held);
		}

		internal static void Clear()
		{
			HostMousePosition = Vector3.zero;
			HostTouches = null;
			s_held.Clear(); s_now.Clear(); s_before.Clear();
			s_mouseDownOn = null;
		}

		// ---- The engine's mouse messages, through Camera.main ----
		static GameObject s_mouseDownOn;

		internal static void SendMouseEvents()
		{
			GameObject over = null;
			Camera cam = Camera.main;
			RaycastHit hit;
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(mousePosition), out hit)) over = hit.collider.gameObject;
			if (GetMouseButtonDown(0))
			{
				s_mouseDownOn = over;
				if (over != null) over.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			}
			else if (!GetMouseButton(0))
			{
				GameObject down = s_mouseDownOn;
				s_mouseDownOn = null;
				if (down != null)
				{
					if (down == over) down.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
					down.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (s_mouseDownOn != null)
				s_mouseDownOn.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}

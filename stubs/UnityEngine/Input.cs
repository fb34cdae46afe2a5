// A plain stand-in for the Unity engine: Input (set by the host), KeyCode, Touch and the engine's OnMouse* messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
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
		public static int touchCount { get { return HostTouches != null ? HostTouches.Length : 0; } }
		public static Touch GetTouch(int index) { return HostTouches[index]; }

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

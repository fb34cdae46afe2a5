using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// The engine's mouse and key input behind one switch: while enabled is false every query
	/// answers "no input", so a screen can block its buttons during an animation or a popup.
	/// </summary>
	public class InputX
	{
		public static bool enabled = true;

		static InputX _instance;
		public static InputX Instance
		{
			get
			{
				if(_instance == null)
				{
					_instance = new InputX();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Starts with input on, whatever a previous view left behind.
		/// </summary>
		public void Init()
		{
			enabled = true;
		}

		// The pointer position in screen pixels, a Vector2 as the callers compare it with their
		// own Vector2 fields; it stays the real one while input is off, only presses are blocked.
		public static Vector2 mousePosition
		{
			get
			{
				return Input.mousePosition;
			}
		}

		public static bool GetMouseButtonDown(int button)
		{
			return enabled && Input.GetMouseButtonDown(button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return enabled && Input.GetMouseButtonUp(button);
		}

		public static bool GetMouseButton(int button)
		{
			return enabled && Input.GetMouseButton(button);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return enabled && Input.GetKeyUp(key);
		}
	}
}

// A plain stand-in for the Unity engine: Engine, the host's frame loop (no Unity counterpart; all of it is the stand-in's own).
using System;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine // stand-in's own
	{
		public const float FrameTime = 1f / 60f; // stand-in's own

		// Drops every object at once (no callbacks) and clears time, input, invokes, coroutines,
		// registered resources, cameras, the quit request, Debug messages and the PlayerPrefs memory.
		public static void Reset() // stand-in's own
		{
			foreach (GameObject g in GameObject.s_all)
			{
				foreach (Component c in g.m_components) c.m_destroyed = true;
				g.m_destroyed = true;
			}
			GameObject.s_all.Clear();
			MonoBehaviour.s_all.Clear();
			MonoBehaviour.s_invokes.Clear();
			Coroutine.s_running.Clear();
			Object.s_pendingDestroy.Clear();
			Camera.s_all.Clear();
			Resources.Clear();
			Time.Clear();
			Input.Clear();
			Application.HostQuitRequested = false;
			lock (Debug.HostMessages) Debug.HostMessages.Clear();
			PlayerPrefs.HostForget();
		}

		// One frame of FrameTime game seconds, in Unity's order.
		public static void Step() // stand-in's own
		{
			Time.NextFrame();
			Input.NextFrame();
			Input.SendMouseEvents();

			bool started;
			do
			{
				started = false;
				foreach (MonoBehaviour b in MonoBehaviour.s_all.ToArray())
					if (!b.m_started && b.Runs)
					{
						b.m_started = true;
						started = true;
						b.Call(MonoBehaviour.Method0(b.GetType(), "Start"));
					}
			} while (started);

			RunMessage("FixedUpdate");
			RunMessage("Update");
			MonoBehaviour.RunInvokes();
			Coroutine.ResumeAll(false);
			RunMessage("LateUpdate");
			Coroutine.ResumeAll(true);

			while (Object.s_pendingDestroy.Count > 0)
			{
				Object o = Object.s_pendingDestroy[0];
				Object.s_pendingDestroy.RemoveAt(0);
				Object.DestroyImmediate(o);
			}
		}

		public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); } // stand-in's own

		public static void Run(float seconds) { Step(Mathf.CeilToInt(seconds / FrameTime)); } // stand-in's own

		static void RunMessage(string message)
		{
			foreach (MonoBehaviour b in MonoBehaviour.s_all.ToArray())
			{
				if (!b.m_started || !b.Runs) continue;
				MethodInfo m = MonoBehaviour.Method0(b.GetType(), message);
				if (m != null) b.Call(m);
			}
		}
	}
}

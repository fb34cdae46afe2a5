// A plain stand-in for the Unity engine: Coroutine and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		// Every running coroutine, in start order (Engine.Step resumes them).
		internal static readonly List<Coroutine> s_running = new List<Coroutine>();

		internal enum Wait { Frame, Seconds, EndOfFrame, Child }

		internal readonly MonoBehaviour m_owner;
		internal readonly IEnumerator m_routine;
		internal string m_methodName;
		internal bool m_done;
		internal Wait m_wait;
		internal int m_frame;
		internal double m_until;
		readonly List<Coroutine> m_waiters = new List<Coroutine>();

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_routine = routine; }

		// Runs to the next yield and notes what it waits for.
		internal void Resume()
		{
			if (m_done) return;
			bool more;
			try { more = m_routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (m_done) return;
			if (!more) { Finish(); return; }
			object y = m_routine.Current;
			m_frame = Time.frameCount;
			m_wait = Wait.Frame;
			if (y is WaitForSeconds) { m_wait = Wait.Seconds; m_until = Time.s_time + ((WaitForSeconds)y).m_Seconds; }
			else if (y is WaitForEndOfFrame) m_wait = Wait.EndOfFrame;
			else
			{
				Coroutine child = y as Coroutine;
				if (child == null && y is IEnumerator) child = m_owner.StartCoroutine((IEnumerator)y);
				if (child != null && !child.m_done) { m_wait = Wait.Child; child.m_waiters.Add(this); }
			}
		}

		// A coroutine waiting on this one goes on at once.
		void Finish()
		{
			m_done = true;
			s_running.Remove(this);
			foreach (Coroutine w in m_waiters.ToArray()) w.Resume();
			m_waiters.Clear();
		}

		internal void Stop()
		{
			m_done = true;
			s_running.Remove(this);
		}

		// Engine.Step: null and WaitForSeconds after Update; WaitForEndOfFrame after LateUpdate.
		internal static void ResumeAll(bool endOfFrame)
		{
			foreach (Coroutine co in s_running.ToArray())
			{
				if (co.m_done || (co.m_frame >= Time.frameCount && !endOfFrame)) continue;
				if (endOfFrame ? co.m_wait == Wait.EndOfFrame
					: co.m_wait == Wait.Frame || (co.m_wait == Wait.Seconds && Time.s_time + 1e-6 >= co.m_until))
					co.Resume();
			}
		}
	}
}

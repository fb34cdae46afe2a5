// A plain stand-in for the Unity engine: MonoBehaviour (messages found by reflection, coroutines, Invoke, SendMessage).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Every live script, in creation order (Engine.Step runs them in this order).
		internal static readonly List<MonoBehaviour> s_all = new List<MonoBehaviour>();
		internal bool m_awoken, m_enableCalled, m_started;

		public static void print(object message) { Debug.Log(message); }

		// ---- Lifecycle ----
		internal override void LifeAttach() { s_all.Add(this); }

		// Awake once the object is first active (even when disabled), then OnEnable / OnDisable as
		// enabled && activeInHierarchy changes; leaving the hierarchy's activity stops the coroutines.
		internal override void LifeSync(bool canBeActive)
		{
			if (m_destroyed) return;
			bool active = canBeActive && m_gameObject.activeInHierarchy;
			if (active && !m_awoken)
			{
				m_awoken = true;
				Call(Method0(GetType(), "Awake"));
				if (m_destroyed) return;
				active = canBeActive && m_gameObject.activeInHierarchy;
			}
			bool on = active && m_enabled;
			if (on && !m_enableCalled) { m_enableCalled = true; Call(Method0(GetType(), "OnEnable")); }
			else if (!on && m_enableCalled) { m_enableCalled = false; Call(Method0(GetType(), "OnDisable")); }
			if (!canBeActive || !m_gameObject.activeInHierarchy) StopAllCoroutines();
		}

		internal override void LifeDestroy()
		{
			if (m_awoken) Call(Method0(GetType(), "OnDestroy"));
			CancelInvoke();
			StopAllCoroutines();
			RemoveRef(s_all, this);
		}

		// Start, Update, ... run only for scripts enabled on an active object.
		internal bool Runs { get { return !m_destroyed && m_enabled && m_enableCalled && m_gameObject.activeInHierarchy; } }

		// Calls a message; one that returns IEnumerator starts as a coroutine. Exceptions are logged, as Unity does.
		internal object Call(MethodInfo m, params object[] args)
		{
			if (m == null) return null;
			object r;
			try { r = m.Invoke(this, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
			var routine = r as IEnumerator;
			if (routine != null) StartCoroutine(routine);
			return r;
		}

		// SendMessage: a method of that name with no parameter, or one taking the value.
		internal bool Message(string name, object value)
		{
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in Methods(GetType(), name))
			{
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 0 && none == null) none = m;
				else if (p.Length == 1 && one == null && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value))) one = m;
			}
			if (value != null && one != null) { Call(one, value); return true; }
			if (none != null) { Call(none); return true; }
			if (one != null) { Call(one, new object[] { null }); return true; }
			if (Methods(GetType(), name).Length > 0)
			{
				Debug.LogError("Failed to call function " + name + " of class " + GetType().Name);
				return true;
			}
			return false;
		}

		// ---- Reflection, cached per type: private methods too, the most derived first ----
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		internal static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_methods.TryGetValue(type, out byName)) s_methods[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MemberInfo m in t.GetMember(name, MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!((MethodInfo)m).IsGenericMethodDefinition) list.Add((MethodInfo)m);
			return byName[name] = list.ToArray();
		}

		internal static MethodInfo Method0(Type type, string name)
		{
			foreach (MethodInfo m in Methods(type, name)) if (m.GetParameters().Length == 0) return m;
			return null;
		}

		// ---- Coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// A null routine is only logged here and gives null, unlike Unity, which throws a
			// NullReferenceException.
			if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if (!m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			Coroutine.s_running.Add(co);
			co.Resume();
			return co;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = null;
			foreach (MethodInfo c in Methods(GetType(), methodName))
				if (typeof(IEnumerator).IsAssignableFrom(c.ReturnType) && c.GetParameters().Length <= 1) { m = c; break; }
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			if (!m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			IEnumerator routine;
			try { routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
			Coroutine co = StartCoroutine(routine);
			if (co != null) co.m_methodName = methodName;
			return co;
		}

		// Only coroutines started by this name.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in Coroutine.s_running.ToArray())
				if (co.m_owner == this && co.m_methodName == methodName) co.Stop();
		}

		public void StopAllCoroutines()
		{
			if (Coroutine.s_running.Count == 0) return;
			foreach (Coroutine co in Coroutine.s_running.ToArray())
				if (ReferenceEquals(co.m_owner, this)) co.Stop();
		}

		// ---- Invoke: fires while the script is disabled too; a missing method is logged ----
		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string name;
			internal MethodInfo method;
			internal double due;
			internal float rate;
			internal bool repeat, cancelled;
			internal long order;
		}

		internal static readonly List<Invocation> s_invokes = new List<Invocation>();
		static long s_invokeOrder;

		public void Invoke(string methodName, float time) { AddInvoke(methodName, time, 0f, false); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { AddInvoke(methodName, time, repeatRate, true); }

		void AddInvoke(string methodName, float time, float rate, bool repeat)
		{
			MethodInfo m = Method0(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			s_invokes.Add(new Invocation
			{
				owner = this, name = methodName, method = m, due = Time.s_time + Math.Max(time, 0f),
				rate = rate, repeat = repeat, order = ++s_invokeOrder
			});
		}

		public void CancelInvoke() { Cancel(null); }
		public void CancelInvoke(string methodName) { Cancel(methodName ?? ""); }

		void Cancel(string methodName)
		{
			for (int i = s_invokes.Count - 1; i >= 0; i--)
			{
				Invocation v = s_invokes[i];
				if (ReferenceEquals(v.owner, this) && (methodName == null || v.name == methodName)) { v.cancelled = true; s_invokes.RemoveAt(i); }
			}
		}

		// Engine.Step: each due invocation fires at most once per frame, earliest first.
		internal static void RunInvokes()
		{
			var due = s_invokes.FindAll(v => v.due <= Time.s_time + 1e-6);
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (Invocation v in due)
			{
				if (v.cancelled) continue;
				if (v.repeat) v.due = v.rate > 0f ? v.due + v.rate : Time.s_time;
				else { v.cancelled = true; s_invokes.Remove(v); }
				v.owner.Call(v.method);
			}
		}
	}
}

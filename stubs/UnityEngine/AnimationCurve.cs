// A plain stand-in for the Unity engine: AnimationCurve and Keyframe (Hermite between keys, clamped outside).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Keyframe
	{
		float m_time, m_value, m_in, m_out;

		public Keyframe(float time, float value) { m_time = time; m_value = value; m_in = 0f; m_out = 0f; }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			m_time = time; m_value = value; m_in = inTangent; m_out = outTangent;
		}

		public float time { get { return m_time; } set { m_time = value; } }
		public float value { get { return m_value; } set { m_value = value; } }
		public float inTangent { get { return m_in; } set { m_in = value; } }
		public float outTangent { get { return m_out; } set { m_out = value; } }
	}

	[Serializable]
	public class AnimationCurve
	{
		// Kept sorted by time.
		readonly List<Keyframe> m_keys = new List<Keyframe>();

		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		// A copy each way, as Unity.
		public Keyframe[] keys
		{
			get { return m_keys.ToArray(); }
			set
			{
				m_keys.Clear();
				if (value != null) m_keys.AddRange(value);
				m_keys.Sort((a, b) => a.time.CompareTo(b.time));
			}
		}

		public int length { get { return m_keys.Count; } }
		public Keyframe this[int index] { get { return m_keys[index]; } }

		public float Evaluate(float time)
		{
			int n = m_keys.Count;
			if (n == 0) return 0f;
			// With no wrap modes here, a time outside the keys always clamps to the end key's
			// value, while Unity can also loop or ping-pong through preWrapMode and postWrapMode.
			if (time <= m_keys[0].time) return m_keys[0].value;
			if (time >= m_keys[n - 1].time) return m_keys[n - 1].value;
			int i = 0;
			while (m_keys[i + 1].time < time) i++;
			Keyframe k0 = m_keys[i], k1 = m_keys[i + 1];
			float dx = k1.time - k0.time;
			if (dx <= 0f) return k1.value;
			// An infinite tangent makes a step.
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
			float t = (time - k0.time) / dx, t2 = t * t, t3 = t2 * t;
			float m0 = k0.outTangent * dx, m1 = k1.inTangent * dx;
			return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * m0 + (t3 - t2) * m1 + (-2f * t3 + 3f * t2) * k1.value;
		}
	}
}

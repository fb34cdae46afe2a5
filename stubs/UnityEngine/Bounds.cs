// A plain stand-in for the Unity engine: Bounds (an axis-aligned box).
using System;

namespace UnityEngine
{
	public struct Bounds : IEquatable<Bounds>
	{
		/// <summary>
		/// Only min and max are exposed, unlike Unity, which also gives center, size and extents
		/// properties.
		/// </summary>
		Vector3 m_center, m_extents;

		public Bounds(Vector3 center, Vector3 size) { m_center = center; m_extents = size * 0.5f; }

		public Vector3 min { get { return m_center - m_extents; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return m_center + m_extents; } set { SetMinMax(min, value); } }

		public void SetMinMax(Vector3 min, Vector3 max) { m_extents = (max - min) * 0.5f; m_center = min + m_extents; }
		public void Encapsulate(Vector3 p) { SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p)); }

		public bool Intersects(Bounds b)
		{
			Vector3 lo = min, hi = max, blo = b.min, bhi = b.max;
			return lo.x <= bhi.x && hi.x >= blo.x && lo.y <= bhi.y && hi.y >= blo.y && lo.z <= bhi.z && hi.z >= blo.z;
		}

		public bool Equals(Bounds o) { return m_center.Equals(o.m_center) && m_extents.Equals(o.m_extents); }
		public override bool Equals(object o) { return o is Bounds && Equals((Bounds)o); }
		public override int GetHashCode() { return m_center.GetHashCode() ^ (m_extents.GetHashCode() << 2); }
		public override string ToString() { return "Center: " + m_center + ", Extents: " + m_extents; }
	}
}

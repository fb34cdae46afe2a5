// A plain stand-in for the Unity engine: Ray, RaycastHit, Physics.Raycast and box-shaped colliders.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_origin, m_direction;

		public Ray(Vector3 origin, Vector3 direction) { m_origin = origin; m_direction = direction.normalized; }

		public Vector3 origin { get { return m_origin; } set { m_origin = value; } }
		public Vector3 direction { get { return m_direction; } set { m_direction = value.normalized; } }
		public Vector3 GetPoint(float distance) { return m_origin + m_direction * distance; }
		public override string ToString() { return "Origin: " + m_origin + ", Dir: " + m_direction; }
	}

	public struct RaycastHit
	{
		internal Collider m_collider;

		public Collider collider { get { return m_collider; } }
		public Transform transform { get { return m_collider != null ? m_collider.transform : null; } }
		public Vector3 point { get; set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

		// Every enabled collider on an active object; the nearest hit wins.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (GameObject g in GameObject.s_all)
			{
				if (g.m_destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.m_components)
				{
					var col = c as Collider;
					float d;
					if (col == null || !col.enabled || !col.Hit(ray, out d) || d > maxDistance || d >= best) continue;
					best = d;
					hitInfo.m_collider = col;
					hitInfo.point = ray.GetPoint(d);
				}
			}
			return hitInfo.m_collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		// The box in the object's own space.
		internal virtual Vector3 BoxCenter { get { return Vector3.zero; } }
		internal virtual Vector3 BoxSize { get { return Vector3.one; } }

		// World axis-aligned bounds of the box; empty when disabled or inactive, as Unity.
		public Bounds bounds
		{
			get
			{
				if (!enabled || !gameObject.activeInHierarchy) return new Bounds(Vector3.zero, Vector3.zero);
				Vector3 h = BoxSize * 0.5f, c = BoxCenter;
				Vector3 first = transform.TransformPoint(c - h);
				var b = new Bounds(first, Vector3.zero);
				for (int i = 1; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(c + new Vector3((i & 1) != 0 ? h.x : -h.x, (i & 2) != 0 ? h.y : -h.y, (i & 4) != 0 ? h.z : -h.z)));
				return b;
			}
		}

		// The ray taken into the object's space; bounds inclusive, so a flat quad is hit.
		// A ray starting inside the box does not hit it, as Unity.
		internal bool Hit(Ray ray, out float distance)
		{
			Transform t = transform;
			Vector3 o = t.InverseTransformPoint(ray.origin);
			Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 min = BoxCenter - BoxSize * 0.5f, max = BoxCenter + BoxSize * 0.5f;
			double enter = double.NegativeInfinity, exit = double.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9)
				{
					if (o[i] < min[i] - 1e-5f || o[i] > max[i] + 1e-5f) return false;
					continue;
				}
				double t1 = (min[i] - o[i]) / (double)d[i], t2 = (max[i] - o[i]) / (double)d[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			if (enter > exit + 1e-6 || enter < 0 || double.IsInfinity(enter)) return false;
			distance = (float)enter;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 BoxCenter { get { return center; } }
		internal override Vector3 BoxSize { get { return size; } }
	}
}

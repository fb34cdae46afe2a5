// A plain stand-in for the Unity engine: Transform (parent/child tree, local and world position, rotation, scale).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		Vector3 m_position;
		Quaternion m_rotation = Quaternion.identity;
		Vector3 m_scale = Vector3.one;

		public Vector3 localPosition { get { return m_position; } set { m_position = value; } }
		public Quaternion localRotation { get { return m_rotation; } set { m_rotation = Normalized(value); } }
		public Vector3 localScale { get { return m_scale; } set { m_scale = value; } }
		public Vector3 localEulerAngles { get { return m_rotation.eulerAngles; } set { m_rotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return m_parent == null ? m_position : m_parent.TransformPoint(m_position); }
			set { m_position = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_rotation : m_parent.rotation * m_rotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// This multiplies the local scales up the chain and ignores rotation, while Unity derives
		/// lossyScale from the world matrix, so the two differ for a rotated child of a
		/// non-uniformly scaled parent: with parent (2,1,1) and the child turned 90° about z, this
		/// gives (2,1,1) where Unity gives about (1,2,1).
		/// </summary>
		public Vector3 lossyScale { get { return m_parent == null ? m_scale : Vector3.Scale(m_parent.lossyScale, m_scale); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// ---- Tree ----
		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, m_parent)) return;
			for (Transform a = parent; !ReferenceEquals(a, null); a = a.m_parent)
				if (ReferenceEquals(a, this)) { Debug.LogError("Cannot make a transform a child of itself."); return; }
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			bool wasActive = m_gameObject.activeInHierarchy;
			Detach();
			if (!ReferenceEquals(parent, null)) AttachTo(parent);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
				m_scale = m_parent == null ? s : Divide(s, m_parent.lossyScale);
			}
			if (wasActive != m_gameObject.activeInHierarchy) m_gameObject.SyncTree();
		}

		internal void AttachTo(Transform parent) { m_parent = parent; parent.m_children.Add(this); }
		internal void Detach()
		{
			if (!ReferenceEquals(m_parent, null)) RemoveRef(m_parent.m_children, this);
			m_parent = null;
		}

		public int childCount { get { return m_children.Count; } }
		public Transform GetChild(int index) { return m_children[index]; }

		// Direct children, inactive ones too; "a/b" goes down a path.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		/// <summary>
		/// This enumerates a copy of the children, so reparenting or destroying them inside a
		/// foreach still visits each original child once; Unity walks the live list by index, where
		/// removing a child during the loop skips the next one.
		/// </summary>
		public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

		// This object and all below it, parents before children.
		internal List<GameObject> SubtreeObjects()
		{
			var list = new List<GameObject>();
			var stack = new Stack<Transform>();
			stack.Push(this);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				list.Add(t.m_gameObject);
				for (int i = t.m_children.Count - 1; i >= 0; i--) stack.Push(t.m_children[i]);
			}
			return list;
		}

		// ---- Space conversions ----
		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_position + m_rotation * Vector3.Scale(m_scale, p);
			return m_parent == null ? v : m_parent.TransformPoint(v);
		}
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = m_parent == null ? p : m_parent.InverseTransformPoint(p);
			return Divide(Quaternion.Inverse(m_rotation) * (v - m_position), m_scale);
		}
		public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		// ---- Rotate ----
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) localRotation = m_rotation * q;
			else rotation = q * rotation;
		}

		// A zero scale gives zero, not infinity.
		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}

		static Quaternion Normalized(Quaternion q)
		{
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return m > 1e-6f ? new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m) : Quaternion.identity;
		}
	}
}

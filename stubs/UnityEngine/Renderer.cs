// A plain stand-in for the Unity engine: Renderer, MeshRenderer and LineRenderer (state only, nothing is drawn).
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		// Never changed in place, so a copied renderer does not share later changes.
		Material[] m_shared = new Material[0];

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_shared.Length > 0 ? m_shared[0] : null; }
			set { SetSlot(0, value); }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_shared.Clone(); }
			set { m_shared = value != null ? (Material[])value.Clone() : new Material[0]; }
		}

		// As Unity: the first get copies the shared material for this renderer alone.
		public Material material
		{
			get { return m_shared.Length > 0 ? Own(0) : null; }
			set { SetSlot(0, value); }
		}

		public Material[] materials
		{
			get
			{
				var r = new Material[m_shared.Length];
				for (int i = 0; i < r.Length; i++) r[i] = Own(i);
				return r;
			}
			set { sharedMaterials = value; }
		}

		Material Own(int i)
		{
			Material m = m_shared[i];
			if (m != null && m.instanceOwner != this)
			{
				var copy = new Material(m);
				copy.name = m.name + " (Instance)";
				copy.instanceOwner = this;
				SetSlot(i, copy);
			}
			return m_shared[i];
		}

		void SetSlot(int i, Material m)
		{
			var a = new Material[Math.Max(m_shared.Length, i + 1)];
			Array.Copy(m_shared, a, m_shared.Length);
			a[i] = m;
			m_shared = a;
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		// Never changed in place, so a copied line does not share later changes.
		Vector3[] m_positions = new Vector3[0];

		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;

		public int positionCount
		{
			get { return m_positions.Length; }
			set { SetVertexCount(value); }
		}

		// Unity 4 names.
		public void SetVertexCount(int count)
		{
			var a = new Vector3[Math.Max(count, 0)];
			Array.Copy(m_positions, a, Math.Min(a.Length, m_positions.Length));
			m_positions = a;
		}
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= m_positions.Length)
			{
				Debug.LogError("LineRenderer.SetPosition index out of bounds!");
				return;
			}
			var a = (Vector3[])m_positions.Clone();
			a[index] = position;
			m_positions = a;
		}
		public Vector3 GetPosition(int index) { return m_positions[index]; }
	}
}

// A plain stand-in for the Unity engine: Camera (orthographic only; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		internal static readonly List<Camera> s_all = new List<Camera>();

		internal override void LifeAttach() { s_all.Add(this); }
		internal override void LifeDestroy() { RemoveRef(s_all, this); }

		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public Color backgroundColor { get; set; } = new Color(49f / 255f, 77f / 255f, 121f / 255f, 5f / 255f);
		public float nearClipPlane { get; set; } = 0.3f;

		// The first enabled camera on an active object tagged "MainCamera", else the first enabled active one.
		public static Camera main
		{
			get
			{
				Camera any = null;
				foreach (Camera c in s_all)
				{
					if (c.m_destroyed || !c.enabled || !c.gameObject.activeInHierarchy) continue;
					if (c.gameObject.tag == "MainCamera") return c;
					if (any == null) any = c;
				}
				return any;
			}
		}

		// Screen (0,0) is the bottom-left corner; z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * aspect;
			Transform t = transform;
			return t.position
				+ t.right * ((p.x / Screen.width * 2f - 1f) * w)
				+ t.up * ((p.y / Screen.height * 2f - 1f) * h)
				+ t.forward * p.z;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * aspect;
			Transform t = transform;
			Vector3 d = p - t.position;
			return new Vector3(
				(Vector3.Dot(d, t.right) / w + 1f) * 0.5f * Screen.width,
				(Vector3.Dot(d, t.up) / h + 1f) * 0.5f * Screen.height,
				Vector3.Dot(d, t.forward));
		}

		// From the near plane, straight ahead.
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
		}
	}
}

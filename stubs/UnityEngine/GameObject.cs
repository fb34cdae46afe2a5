// A plain stand-in for the Unity engine: GameObject (components, activation, messages, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Sphere and Cube, which Unity's PrimitiveType defines as 0 and 3, are not defined in this
	/// stub.
	/// </summary>
	public enum PrimitiveType { Capsule = 1, Cylinder = 2, Plane = 4, Quad = 5 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		// Every live GameObject, in creation order (the "scene").
		internal static readonly List<GameObject> s_all = new List<GameObject>();
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		readonly Transform m_transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_transform = (Transform)AddComponentInternal(typeof(Transform), false);
			s_all.Add(this);
		}

		public Transform transform { get { return m_transform; } }
		/// <summary>
		/// Any string can be set as the tag in this stub, unlike Unity, which throws when the tag
		/// is not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		// ---- Activation ----
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; !ReferenceEquals(t, null); t = t.m_parent)
					if (!t.m_gameObject.m_activeSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_destroyed || m_activeSelf == value) return;
			m_activeSelf = value;
			SyncTree();
		}

		// Unity 4.
		[Obsolete] public void SetActiveRecursively(bool state)
		{
			foreach (GameObject g in m_transform.SubtreeObjects()) g.m_activeSelf = state;
			SyncTree();
		}

		// Brings every script under this object in line with its activity (Awake, OnEnable, OnDisable).
		internal void SyncTree()
		{
			foreach (GameObject g in m_transform.SubtreeObjects())
				foreach (Component c in g.m_components.ToArray()) c.LifeSync(true);
		}

		// ---- Components ----
		public T GetComponent<T>()
		{
			foreach (Component c in m_components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			// Only the first type named by each RequireComponent is added here; Unity also adds
			// the second and third types.
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			return AddComponentInternal(type, true);
		}

		// Awake and OnEnable run at once when live and the object is active.
		internal Component AddComponentInternal(Type type, bool live)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			c.LifeAttach();
			if (live) c.LifeSync(true);
			return c;
		}

		// ---- Messages ----
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		// Every script of the object, enabled or not; nothing reaches an inactive object.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			for (Transform t = m_transform; !ReferenceEquals(t, null); t = t.m_parent)
				got |= t.m_gameObject.Deliver(methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		bool Deliver(string methodName, object value)
		{
			if (m_destroyed || !activeInHierarchy) return false;
			bool got = false;
			foreach (Component c in m_components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb != null && !mb.m_destroyed) got |= mb.Message(methodName, value);
			}
			return got;
		}

		// ---- Find ----
		// Active objects only; a name with '/' is a path ("/A/B" from a root object).
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject g in s_all)
			{
				if (g.m_destroyed || !g.activeInHierarchy) continue;
				Transform t = g.m_transform;
				int i = parts.Length - 1;
				for (; i >= 0 && parts[i].Length > 0; i--)
				{
					if (ReferenceEquals(t, null) || t.m_gameObject.name != parts[i]) break;
					t = t.m_parent;
				}
				if ((i < 0 || (i == 0 && rooted)) && (!rooted || ReferenceEquals(t, null))) return g;
			}
			return null;
		}

		// A renderer and a box collider shaped as Unity's mesh (a Quad is 1 x 1 and flat).
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var go = new GameObject(type.ToString());
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
			// Each primitive gets a BoxCollider and no MeshFilter in this stub; Unity gives a
			// capsule or cylinder a CapsuleCollider and a plane or quad a MeshCollider.
			var box = go.AddComponent<BoxCollider>();
			if (type == PrimitiveType.Quad) box.size = new Vector3(1f, 1f, 0f);
			else if (type == PrimitiveType.Plane) box.size = new Vector3(10f, 0f, 10f);
			else if (type == PrimitiveType.Capsule || type == PrimitiveType.Cylinder) box.size = new Vector3(1f, 2f, 1f);
			return go;
		}

		// ---- Unity 4 shortcuts ----
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}
}

// A plain stand-in for the Unity engine: Object (names, null-equality of destroyed objects, Destroy, Instantiate, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		/// <summary>
		/// Only four of Unity's HideFlags exist in this stub; DontSaveInEditor, DontSaveInBuild,
		/// DontUnloadUnusedAsset, DontSave and HideAndDontSave are not defined.
		/// </summary>
		None = 0, HideInHierarchy = 1, HideInInspector = 2, NotEditable = 8
	}

	public class Object
	{
		static int s_nextId;
		int m_id = ++s_nextId;
		string m_name = "";
		internal bool m_destroyed;

		public HideFlags hideFlags { get; set; }

		// A component shares the name of its GameObject.
		public string name
		{
			get { var c = this as Component; return c != null && c.m_gameObject != null ? c.m_gameObject.name : m_name; }
			set { var c = this as Component; if (c != null && c.m_gameObject != null) c.m_gameObject.name = value; else m_name = value; }
		}

		public override int GetHashCode() { return m_id; }
		public override bool Equals(object other) { return (other == null || other is Object) && (Object)other == this; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// ---- Destroy ----
		internal static readonly List<Object> s_pendingDestroy = new List<Object>();

		// Deferred to the end of the frame (Engine.Step).
		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			if (!s_pendingDestroy.Exists(x => ReferenceEquals(x, obj))) s_pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			var go = obj as GameObject;
			var comp = obj as Component;
			if (go != null)
			{
				var tree = go.transform.SubtreeObjects();
				foreach (GameObject g in tree)
					foreach (Component c in g.m_components.ToArray()) c.LifeSync(false);
				foreach (GameObject g in tree)
					foreach (Component c in g.m_components.ToArray()) c.LifeDestroy();
				go.transform.Detach();
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_components) c.m_destroyed = true;
					g.m_destroyed = true;
					RemoveRef(GameObject.s_all, g);
				}
			}
			else if (comp != null)
			{
				comp.LifeSync(false);
				comp.LifeDestroy();
				comp.m_destroyed = true;
				if (comp.m_gameObject != null) RemoveRef(comp.m_gameObject.m_components, comp);
			}
			else obj.m_destroyed = true;
		}

		// By reference: Equals counts every destroyed object as null, as Unity's does.
		internal static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => ReferenceEquals(x, item));
			if (i >= 0) list.RemoveAt(i);
		}

		// There is one scene, never unloaded.
		public static void DontDestroyOnLoad(Object target) { }

		// ---- Find ----
		public static Object FindObjectOfType(Type type)
		{
			var all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		// Objects on active GameObjects only, as Unity (no assets).
		public static Object[] FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (GameObject g in GameObject.s_all.ToArray())
			{
				if (g.m_destroyed || !g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) list.Add(g);
				foreach (Component c in g.m_components)
					if (type.IsInstanceOfType(c)) list.Add(c);
			}
			return list.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }

		// ---- Instantiate ----
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var go = original as GameObject;
			var comp = original as Component;
			if (go == null && comp == null) return CloneAsset(original);
			if (go == null) go = comp.m_gameObject;

			// Build the copied tree without callbacks, then copy values with references remapped.
			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CopyTree(go, null, map, pairs);
			copy.name = go.name + "(Clone)";
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			Transform t = copy.transform;
			t.localScale = go.transform.localScale;
			t.localPosition = go.transform.position; t.localRotation = go.transform.rotation;
			copy.SyncTree();
			return comp != null ? map[comp] : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var dst = new GameObject(src.name);
			dst.tag = src.tag; dst.hideFlags = src.hideFlags;
			dst.m_activeSelf = src.m_activeSelf;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.hideFlags = src.transform.hideFlags;
			if (parent != null) dst.transform.AttachTo(parent);
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_components)
			{
				if (c is Transform) continue;
				Component n = dst.AddComponentInternal(c.GetType(), false);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.transform.m_children) CopyTree(child.gameObject, dst.transform, map, pairs);
			return dst;
		}

		static readonly Assembly s_engine = typeof(Object).Assembly;

		// Game scripts: public and [SerializeField] fields, as Unity serializes them.
		// Engine components: every field below Component (but the stand-in's own Host* records), plus Behaviour.enabled.
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			var b = src as Behaviour;
			if (b != null) ((Behaviour)dst).m_enabled = b.m_enabled;
			dst.hideFlags = src.hideFlags;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == s_engine;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (engine ? f.Name.StartsWith("Host") : !IsSerialized(f)) continue; // a copy records nothing yet
					f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
				}
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return IsSerializableType(f.FieldType);
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsGenericType || t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t) || t == typeof(object)) return false;
			return t.Assembly == s_engine || (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly);
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			var o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Type t = v.GetType();
			if (t.IsValueType || t == typeof(string) || depth > 7) return v;
			var arr = v as Array;
			if (arr != null)
			{
				if (arr.Rank != 1) return v;
				var a = Array.CreateInstance(t.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) a.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(CopyValue(e, map, depth + 1));
				return l;
			}
			if (!IsSerializableType(t) || t.IsGenericType) return v;
			// A serializable class is copied by value, as Unity does.
			object n = RuntimeHelpers.GetUninitializedObject(t);
			bool engine = t.Assembly == s_engine;
			for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
				foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(n, engine || IsSerialized(f) ? CopyValue(f.GetValue(v), map, depth + 1) : f.GetValue(v));
			return n;
		}

		// Assets (materials, textures, ...): every field copied, arrays and lists too.
		static Object CloneAsset(Object original)
		{
			Type t = original.GetType();
			var n = (Object)RuntimeHelpers.GetUninitializedObject(t);
			var none = new Dictionary<Object, Object>();
			for (Type bt = t; bt != typeof(Object); bt = bt.BaseType)
				foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(original);
					if (v is IDictionary) v = Activator.CreateInstance(v.GetType(), v);
					f.SetValue(n, CopyValue(v, none, 0));
				}
			n.m_id = ++s_nextId;
			n.m_name = original.m_name + "(Clone)";
			n.hideFlags = original.hideFlags;
			return n;
		}
	}
}

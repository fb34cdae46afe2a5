// A plain stand-in for the Unity engine: Resources (objects registered by the host, text assets from Assets/Resources).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>();

		public static void HostRegister(string path, Object obj) { s_registered[path] = obj; } // stand-in's own

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// A registered object as it is (nothing is instantiated), else <path>.txt or .bytes under
		// Assets/Resources in the working folder as a TextAsset; null when neither exists.
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o;
			if (s_registered.TryGetValue(path, out o) && o != null)
				return systemTypeInstance.IsInstanceOfType(o) ? o : null;
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			foreach (string ext in new[] { ".txt", ".bytes" })
			{
				string file = Path.Combine("Assets", "Resources", path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		internal static void Clear() { s_registered.Clear(); }
	}
}

// A plain stand-in for the Unity engine: Shader and Material (named properties kept in memory).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_found = new Dictionary<string, Shader>();

		// Every name is found; the same name gives the same shader.
		public static Shader Find(string name)
		{
			Shader s;
			if (name == null) return null;
			// Any name gives a shader in this stub, unlike Unity, whose Shader.Find returns null
			// for a shader it cannot find.
			if (!s_found.TryGetValue(name, out s) || s == null) { s = new Shader(); s.name = name; s_found[name] = s; }
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

		public Material(Shader shader)
		{
			this.shader = shader;
			m_colors["_Color"] = Color.white;
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_textures = new Dictionary<string, Texture>(source.m_textures);
			m_floats = new Dictionary<string, float>(source.m_floats);
			m_colors = new Dictionary<string, Color>(source.m_colors);
		}

		// The renderer whose own copy this is (Renderer.material), if any.
		internal Renderer instanceOwner;

		public Shader shader { get; set; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetTexture(string propertyName, Texture texture) { m_textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return m_textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetFloat(string propertyName, float value) { m_floats[propertyName] = value; }
		public void SetColor(string propertyName, Color color) { m_colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return m_colors.TryGetValue(propertyName, out c) ? c : Color.clear; }
	}
}

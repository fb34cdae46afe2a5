// A plain stand-in for the Unity engine: Texture, Texture2D (pixels in memory, PNG through StbImageSharp / StbImageWriteSharp) and TextureFormat.
using System;
using System.IO;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture
	{
		int m_w, m_h;
		TextureFormat m_format;
		// RGBA bytes, row 0 at the bottom as Unity counts rows.
		byte[] m_data;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_format = format;
			Allocate(width, height);
		}

		public override int width { get { return m_w; } }
		public override int height { get { return m_h; } }

		void Allocate(int w, int h)
		{
			m_w = w; m_h = h;
			m_data = new byte[w * h * 4];
			// A new texture is opaque white in the stand-in; formats without alpha read alpha 1 anyway.
			for (int i = 0; i < m_data.Length; i++) m_data[i] = 255;
		}

		bool HasAlpha { get { return m_format != TextureFormat.RGB24 && m_format != TextureFormat.RGB565; } }

		public Color GetPixel(int x, int y)
		{
			if (m_w == 0 || m_h == 0) return Color.clear;
			// Unity's default wrap mode is Repeat.
			x = ((x % m_w) + m_w) % m_w;
			y = ((y % m_h) + m_h) % m_h;
			int i = (y * m_w + x) * 4;
			return new Color32(m_data[i], m_data[i + 1], m_data[i + 2], HasAlpha ? m_data[i + 3] : (byte)255);
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_w || y >= m_h) return;
			Color32 c = color;
			int i = (y * m_w + x) * 4;
			m_data[i] = c.r; m_data[i + 1] = c.g; m_data[i + 2] = c.b; m_data[i + 3] = HasAlpha ? c.a : (byte)255;
			if (m_format == TextureFormat.Alpha8) { m_data[i] = m_data[i + 1] = m_data[i + 2] = 255; }
		}

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != m_w * m_h) throw new ArgumentException("Array size must be at least width*height");
			for (int y = 0; y < m_h; y++)
				for (int x = 0; x < m_w; x++) SetPixel(x, y, colors[y * m_w + x]);
		}

		// u, v in 0..1; texel centres at (i + 0.5) / size, wrapping as Repeat.
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * m_w - 0.5f, fy = v * m_h - 0.5f;
			int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
			float tx = fx - x0, ty = fy - y0;
			Color a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
			Color b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
			return Color.Lerp(a, b, ty);
		}

		// Pixels live in memory only, so there is nothing to upload.
		public void Apply() { }

		// Reads the "screen": Screen-sized, all of Camera.main's background colour (black without a camera).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Camera cam = Camera.main;
			Color bg = cam != null ? cam.backgroundColor : Color.black;
			int sx = (int)source.x, sy = (int)source.y, sw = (int)source.width, sh = (int)source.height;
			for (int y = 0; y < sh; y++)
				for (int x = 0; x < sw; x++)
				{
					int px = sx + x, py = sy + y;
					if (px < 0 || py < 0 || px >= Screen.width || py >= Screen.height) continue;
					SetPixel(destX + x, destY + y, bg);
				}
		}

		// PNG or JPG bytes; the texture takes the image's size (ARGB32 with alpha, RGB24 without), as Unity does.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			StbImageSharp.ImageResult img;
			try { img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { return false; }
			if (img == null || img.Data == null) return false;
			bool alpha = img.SourceComp == StbImageSharp.ColorComponents.RedGreenBlueAlpha || img.SourceComp == StbImageSharp.ColorComponents.GreyAlpha;
			m_format = alpha ? TextureFormat.ARGB32 : TextureFormat.RGB24;
			m_w = img.Width; m_h = img.Height;
			m_data = new byte[m_w * m_h * 4];
			int row = m_w * 4;
			for (int y = 0; y < m_h; y++) Buffer.BlockCopy(img.Data, (m_h - 1 - y) * row, m_data, y * row, row);
			return true;
		}

		public byte[] EncodeToPNG()
		{
			int comp = HasAlpha ? 4 : 3;
			var top = new byte[m_w * m_h * comp];
			for (int y = 0; y < m_h; y++)
				for (int x = 0; x < m_w; x++)
				{
					int s = (y * m_w + x) * 4, d = ((m_h - 1 - y) * m_w + x) * comp;
					for (int c = 0; c < comp; c++) top[d + c] = m_data[s + c];
				}
			using (var ms = new MemoryStream())
			{
				new StbImageWriteSharp.ImageWriter().WritePng(top, m_w, m_h,
					comp == 4 ? StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha : StbImageWriteSharp.ColorComponents.RedGreenBlue, ms);
				return ms.ToArray();
			}
		}
	}
}

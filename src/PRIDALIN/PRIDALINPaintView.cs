using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Paints strokes under the held pointer into a screen-sized texture, stamping DrawBrush (its
	/// alpha is the brush's shape) along the pointer's path.
	/// </summary>
	public class PRIDALINPaintView : MonoBehaviour
	{
		public enum ColorMode
		{
			REDTOBLUE,
			COLORGIVEN
		}

		public ColorMode colorMode = ColorMode.REDTOBLUE;
		// REDTOBLUE strokes sweep from red to blue and back, one sweep taking 10/SpeedOfRedToBlue
		// seconds.
		public float SpeedOfRedToBlue = 10;
		// The brush's diameter in screen pixels.
		public float BrushSizeNormalizedToScreenHeight = 64;
		// COLORGIVEN strokes take this material's colour.
		public Material PaintViewColor;
		// A stroke with this brush clears the paint instead of adding colour.
		public Texture2D EraseBrush;

		public Texture2D DrawBrush { get; set; }

		Texture2D paintViewRenderTex;
		public Texture2D PaintViewRenderTex
		{
			get
			{
				return paintViewRenderTex;
			}
		}

		bool wasPainting;
		Vector2 lastPoint;

		void Awake()
		{
			paintViewRenderTex = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
			if(PaintViewColor == null)
			{
				PaintViewColor = new Material(Shader.Find("Unlit/Transparent"));
				PaintViewColor.color = Color.white;
			}
			Clear();
		}

		void OnDisable()
		{
			wasPainting = false;
		}

		public void Clear()
		{
			// A new Color[] is all transparent black.
			paintViewRenderTex.SetPixels(new Color[paintViewRenderTex.width * paintViewRenderTex.height]);
			paintViewRenderTex.Apply();
		}

		void Update()
		{
			if(!InputX.GetMouseButton(0) || DrawBrush == null)
			{
				wasPainting = false;
				return;
			}
			// Screen pixels map onto texels, so the texture keeps its size if the screen changes.
			Vector3 mouse = InputX.mousePosition;
			Vector2 point = new Vector2(mouse.x * paintViewRenderTex.width / Screen.width, mouse.y * paintViewRenderTex.height / Screen.height);
			float diameter = Mathf.Max(1f, BrushSizeNormalizedToScreenHeight * paintViewRenderTex.height / Screen.height);
			Color color = PaintViewColor.color;
			if(colorMode == ColorMode.REDTOBLUE)
			{
				float t = Mathf.PingPong(Time.time * SpeedOfRedToBlue * 0.1f, 1f);
				color = new Color(1f - t, 0f, t, 1f);
			}
			if(!wasPainting)
			{
				lastPoint = point;
			}
			// Stamps a quarter of the brush apart from the last frame's point, so a fast stroke
			// stays unbroken.
			Vector2 path = point - lastPoint;
			int steps = Mathf.Max(1, Mathf.CeilToInt(path.magnitude / Mathf.Max(1f, diameter * 0.25f)));
			for(int s = 1; s <= steps; s++)
			{
				Stamp(lastPoint + path * ((float)s / steps), diameter, color);
			}
			paintViewRenderTex.Apply();
			lastPoint = point;
			wasPainting = true;
		}

		void Stamp(Vector2 center, float diameter, Color color)
		{
			int size = Mathf.CeilToInt(diameter);
			int left = Mathf.FloorToInt(center.x - diameter * 0.5f);
			int bottom = Mathf.FloorToInt(center.y - diameter * 0.5f);
			bool erase = DrawBrush == EraseBrush;
			for(int y = 0; y < size; y++)
			{
				int ty = bottom + y;
				if(ty < 0 || ty >= paintViewRenderTex.height)
					continue;
				for(int x = 0; x < size; x++)
				{
					int tx = left + x;
					if(tx < 0 || tx >= paintViewRenderTex.width)
						continue;
					float cover = DrawBrush.GetPixelBilinear((x + 0.5f) / size, (y + 0.5f) / size).a * color.a;
					if(cover <= 0f)
						continue;
					Color old = paintViewRenderTex.GetPixel(tx, ty);
					if(erase)
					{
						paintViewRenderTex.SetPixel(tx, ty, new Color(old.r, old.g, old.b, old.a * (1f - cover)));
					}
					else
					{
						paintViewRenderTex.SetPixel(tx, ty, new Color(old.r + (color.r - old.r) * cover, old.g + (color.g - old.g) * cover,
							old.b + (color.b - old.b) * cover, cover + old.a * (1f - cover)));
					}
				}
			}
		}
	}
}

using System.Reflection;
using PRIDALIN;
using UnityEngine;

/// <summary>
/// Builds in code the prefab that PRIDALINPaintViewTest.Instance loads from Resources
/// ("PRIDALIN/Paint View/PRIDALINPaintView"), as the editor would have saved it, and registers it.
/// Seen through its own camera (10 units high, the root at the centre): the screenshot and the
/// paint over it fill the view; Home, Delete and Share sit along the top; the four share buttons
/// fold behind Share; the bottom 27% holds the four tool tabs and, under them, the four scroll
/// views (colours, brush shapes, two sticker sets), one shown at a time.
/// </summary>
public static class PaintViewPrefab
{
	public const string Path = "PRIDALIN/Paint View/PRIDALINPaintView";

	public static GameObject Build()
	{
		GameObject root = new GameObject("PRIDALINPaintView");
		// A saved prefab is no live object: it stays inactive, and Instance's copy waits for ShowPaintView.
		root.SetActive(false);
		PRIDALINPaintViewTest view = root.AddComponent<PRIDALINPaintViewTest>();
		root.AddComponent<SocialShareReceiver>();

		GameObject camGo = Child("Camera", root.transform, new Vector3(0f, 0f, -10f), Vector3.one);
		view.cam = camGo.AddComponent<Camera>();
		view.cam.orthographic = true;
		view.cam.orthographicSize = 5f;

		// The screenshot and the paint over it: 10 units high, and as wide once OnEnable stretches
		// ScreenParent by the aspect ratio.
		view.screenParent = Child("ScreenParent", root.transform, new Vector3(0f, 0f, 5f), Vector3.one).transform;
		GameObject screenGo = Child("Screen", view.screenParent, Vector3.zero, new Vector3(10f, 10f, 1f));
		view.screen = screenGo.AddComponent<MeshRenderer>();
		view.screen.sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
		GameObject paintGo = Child("PaintSurface", view.screenParent, new Vector3(0f, 0f, -0.1f), new Vector3(10f, 10f, 1f));
		view.ApplyHere = new Material(Shader.Find("Unlit/Transparent"));
		paintGo.AddComponent<MeshRenderer>().sharedMaterial = view.ApplyHere;
		view.pridalinPaintView = paintGo.AddComponent<PRIDALINPaintView>();

		view.DefaultTexture = Swatch(Color.white);
		view.DefaultDrawTexture = Disc(32, Color.white, 0.5f);
		view.removeBrushTexture = Disc(32, Color.white, 0f);
		view.pridalinPaintView.EraseBrush = view.removeBrushTexture;
		view.pridalinPaintView.BrushSizeNormalizedToScreenHeight = view.DefaultDrawTexture.width * 2;
		view.animationCurve = new PRIDALINAnimationCurve();
		view.shareBtnsAnimationCurves = new PRIDALINAnimationCurve();

		// Stickers are created under this, landing 4.4 to 8.4 units above it, in the painting area,
		// behind the buttons.
		view.clipArtsParent = Child("ClipArts", root.transform, new Vector3(0f, -6f, 0f), Vector3.one).transform;

		Button("Home_Btn", root.transform, new Vector3(-6.5f, 4.2f, 0f), Vector3.one, new Color(0.3f, 0.6f, 1f));
		Button("Delete_Btn", root.transform, new Vector3(-5.2f, 4.2f, 0f), Vector3.one, new Color(1f, 0.3f, 0.3f));
		view.shareBtn = Button("Share_Btn", root.transform, new Vector3(6.5f, 4.2f, 0f), Vector3.one, new Color(0.3f, 0.8f, 0.3f)).transform;
		Transform shareBtns = Child("ShareBtns", root.transform, new Vector3(6.5f, 1.5f, 0f), Vector3.one).transform;
		string[] shareNames = { "Btn1_Facebook", "Btn2_Twitter", "Btn3_Email", "Btn4_Save" };
		for (int i = 0; i < 4; i++)
			view.ShareBtns[i] = Button(shareNames[i], shareBtns, Vector3.zero, new Vector3(0.9f, 0.9f, 1f), Color.white).transform;
		// Folded behind the Facebook button; slides out to its left while logged in.
		view.FBLogOutBtn = Button("Btn1_Facebook_LogOut", view.ShareBtns[0], Vector3.forward, Vector3.one, Color.gray).transform;

		string[] tabs = { "BrushColor_Btn", "BrushShape_Btn", "ClipArt1_Btn", "ClipArt2_Btn" };
		for (int i = 0; i < 4; i++)
			Button(tabs[i], root.transform, new Vector3(-5.4f + 3.6f * i, -2.9f, 0f), new Vector3(3.2f, 0.8f, 1f), Color.white);

		// Colours: the eraser, the red-to-blue brush, then the screen's palette, in the order of
		// Action_BrushColor's 1-based index.
		Color[] palette = (Color[])typeof(PRIDALINPaintViewTest).GetField("colorCodes", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
		Texture2D[] colors = new Texture2D[palette.Length + 2];
		colors[0] = view.removeBrushTexture;
		colors[1] = RedToBlue();
		for (int i = 0; i < palette.Length; i++)
			colors[i + 2] = Swatch(palette[i]);
		Texture2D[] shapes = { Disc(32, Color.white, 0f), Disc(32, Color.white, 0.5f), Square(32, Color.white), Disc(16, Color.white, 0f) };
		Texture2D[] clipArts1 = { Disc(64, Color.yellow, 0f), Disc(64, new Color(1f, 0.5f, 0f), 0.3f), Square(64, Color.green) };
		Texture2D[] clipArts2 = { Square(64, Color.cyan), Disc(64, Color.magenta, 0f), Square(64, new Color(0.5f, 0.3f, 0.1f)) };
		Texture2D[][] items = { colors, shapes, clipArts1, clipArts2 };
		string[] scrolls = { "BrushColor", "BrushShape", "ClipArt_1", "ClipArt_2" };
		for (int i = 0; i < 4; i++)
		{
			GameObject scrollGo = Child(scrolls[i] + "_Scroll", root.transform, new Vector3(-6.8f, -4.2f, 0f), Vector3.one);
			PRIDALINScrollView scroll = scrollGo.AddComponent<PRIDALINScrollView>();
			scroll.cam = view.cam;
			scroll.ActionName = "Action_" + scrolls[i];
			for (int k = 0; k < items[i].Length; k++)
			{
				GameObject item = GameObject.CreatePrimitive(PrimitiveType.Quad);
				item.name = scrolls[i] + "_" + (k + 1);
				item.transform.parent = scrollGo.transform;
				item.transform.localPosition = new Vector3(1.2f * k, 0f, 0f);
				item.renderer.sharedMaterial = new Material(Shader.Find("Unlit/Transparent"));
				item.renderer.sharedMaterial.mainTexture = items[i][k];
			}
			view.ToolScrolls[i] = scrollGo;
			view.ToolScrollViews[i] = scroll;
		}
		view.brushShapeScrollView = view.ToolScrollViews[1];

		Resources.HostRegister(Path, root);
		return root;
	}

	static GameObject Child(string name, Transform parent, Vector3 localPosition, Vector3 localScale)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		go.transform.localScale = localScale;
		return go;
	}

	// A quad with a collider and the button component, so ProcessInput's click reaches Action_<name>.
	static GameObject Button(string name, Transform parent, Vector3 localPosition, Vector3 localScale, Color color)
	{
		GameObject go = GameObject.CreatePrimitive(PrimitiveType.Quad);
		go.name = name;
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		go.transform.localScale = localScale;
		go.renderer.sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
		go.renderer.sharedMaterial.mainTexture = Swatch(color);
		go.AddComponent<ButtonX>();
		return go;
	}

	static Texture2D Swatch(Color color)
	{
		return Square(8, color);
	}

	static Texture2D Square(int size, Color color)
	{
		Texture2D tex = new Texture2D(size, size, TextureFormat.ARGB32, false);
		for (int y = 0; y < size; y++)
			for (int x = 0; x < size; x++)
				tex.SetPixel(x, y, color);
		tex.Apply();
		return tex;
	}

	// A disc of the colour on transparency; soft fades the outer part of the radius.
	static Texture2D Disc(int size, Color color, float soft)
	{
		Texture2D tex = new Texture2D(size, size, TextureFormat.ARGB32, false);
		float r = size * 0.5f;
		for (int y = 0; y < size; y++)
			for (int x = 0; x < size; x++)
			{
				float d = Mathf.Sqrt((x + 0.5f - r) * (x + 0.5f - r) + (y + 0.5f - r) * (y + 0.5f - r)) / r;
				float a = d >= 1f ? 0f : (soft <= 0f || d <= 1f - soft ? 1f : (1f - d) / soft);
				tex.SetPixel(x, y, new Color(color.r, color.g, color.b, a));
			}
		tex.Apply();
		return tex;
	}

	static Texture2D RedToBlue()
	{
		Texture2D tex = new Texture2D(16, 8, TextureFormat.ARGB32, false);
		for (int y = 0; y < 8; y++)
			for (int x = 0; x < 16; x++)
				tex.SetPixel(x, y, new Color(1f - x / 15f, 0f, x / 15f, 1f));
		tex.Apply();
		return tex;
	}
}

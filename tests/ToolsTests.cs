/*
 * Starts framework tools as the engine or their caller would, feeding key presses and pointer
 * holds through the host input and stepping the engine so components update. Each test begins with
 * clean prefs, a reset engine and a main camera ten units back on z, which the pointer tests use
 * to turn world points into screen positions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PRIDALIN;
using UnityEngine;
using Xunit;

/// <summary>The framework's tools, each started the way the engine or its caller starts it.</summary>
public class ToolsTests
{
	readonly Camera cam;

	public ToolsTests()
	{
		Play.FreshPrefs();
		Engine.Reset();
		cam = new GameObject("Camera").AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
	}

	[Fact]
	public void EndKeyOpensTheBugReporter()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		new GameObject("BugReportListener").AddComponent<BugReportListener>();
		cam.transform.position = new Vector3(600f, 1f, -10f);
		// Two steps let listener and reporter set up, so the reporter is known to be hidden before
		// End is pressed.
		Engine.Step(2);
		Assert.False(PRIDALINBugReporter.Instance.isVisible);
		Input.HostSetKey(KeyCode.End, true);
		Engine.Step();
		Input.HostSetKey(KeyCode.End, false);
		Assert.True(PRIDALINBugReporter.Instance.isVisible);
		Transform view = PRIDALINBugReporter.Instance.transform.GetChild(0);
		Assert.True(view.gameObject.activeInHierarchy);
		// The view must sit one unit in front of wherever the camera is, here (600, 1, -9).
		Assert.Equal(new Vector3(600f, 1f, -9f), view.position);
	}

	// A palette quad 4 units wide of four texels (red, green, a transparent one, blue), the pointer held over texel 'first'.
	ColorPickerManager Palette(int first)
	{
		GameObject palette = GameObject.CreatePrimitive(PrimitiveType.Quad);
		palette.transform.localScale = new Vector3(4f, 4f, 1f);
		Texture2D tex = new Texture2D(4, 1, TextureFormat.ARGB32, false);
		tex.SetPixels(new[] { Color.red, Color.green, new Color(0f, 0f, 1f, 0f), Color.blue });
		palette.renderer.sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
		palette.renderer.sharedMaterial.mainTexture = tex;
		ColorPickerManager picker = new GameObject("ColorPickerManager").AddComponent<ColorPickerManager>();
		picker.ColorPickerSource = new List<Transform>();
		picker.AssignedUICamera = cam;
		picker.AddNewPickerSource(palette.transform);
		Engine.Step();
		// The quad spans x from -2 to 2 at one unit per texel, so texel i is centred at i - 1.5:
		// texel 0 at -1.5, texel 2 at 0.5.
		Hold(first - 1.5f);
		return picker;
	}

	void Hold(float x)
	{
		// The button stays down after Hold returns, so a later Hold moves a pointer that is still
		// held.
		Input.HostMousePosition = cam.WorldToScreenPoint(new Vector3(x, 0f, 0f));
		Input.HostSetMouseButton(0, true);
		Engine.Step();
	}

	[Fact]
	public void ColorPickerTakesThePaletteColourUnderTheHeldPointer()
	{
		Color picked = Palette(0).ColorOfLastValidHittedObject;
		Assert.True(picked == Color.red, picked.ToString()); // Unity's == : equal within rounding
	}

	[Fact]
	public void ColorPickerKeepsTheLastColourOverATransparentPixel()
	{
		ColorPickerManager picker = Palette(1);
		// At 0.5 the pointer lies over the transparent texel, and the picker must keep the green
		// taken over texel 1.
		Hold(0.5f);
		Assert.True(picker.ColorOfLastValidHittedObject == Color.green);
	}

	public class Listener : MonoBehaviour
	{
		public int clicks;
		/// <summary>
		/// Clicked is private, so ClickEvent can reach it only through the name given to
		/// SetListener.
		/// </summary>
		void Clicked() { clicks++; }
	}

	[Fact]
	public void ClickEventTintsItsLabelWhilePressedAndCallsTheListenerOnAClick()
	{
		GameObject label = new GameObject("Label");
		TextMesh text = label.AddComponent<TextMesh>();
		// The collider gives the pointer something to hit at the origin, where Hold(0) aims.
		label.AddComponent<BoxCollider>();
		Listener listener = label.AddComponent<Listener>();
		label.AddComponent<ClickEvent>().SetListener(listener, "Clicked");
		Engine.Step();
		Hold(0f);
		Assert.Equal(Color.blue, text.color);
		Input.HostSetMouseButton(0, false);
		Engine.Step();
		Assert.Equal(Color.black, text.color);
		Assert.Equal(1, listener.clicks);
	}

	[Fact]
	public void PointerImageIsDecodedAtItsOwnSize()
	{
		Texture2D pointer = ExtraImageData.imgPointer;
		Assert.Equal(75, pointer.width);
		Assert.Equal(75, pointer.height);
	}

	[Fact]
	public void TranslationToolWritesWhatTranslateIfAvailableReads()
	{
		// The tool runs in the project's folder and writes to its shipped Assets/Resources/PRIDALIN/PRIDALINLocalization.
		string home = Directory.GetCurrentDirectory(), proxy = Environment.GetEnvironmentVariable("http_proxy");
		// Whether TranslationText already existed is noted so the cleanup removes only a folder
		// this test made.
		string work = Path.GetFullPath(SupportServerTests.Shipped("")), saved = Path.Combine(work, "Assets/Resources/PRIDALIN/PRIDALINLocalization");
		bool hadTextFolder = Directory.Exists(Path.Combine(work, "TranslationText"));
		TranslatePage page = TranslatePage.Start(0);
		try
		{
			Directory.SetCurrentDirectory(work);
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + page.Port);
			Application.isEditor = true;
			// The tool starts as in the editor, with a two-line source whose CRLF line ends must
			// yield the Red and Green entries.
			new GameObject("Tool").AddComponent<GoogleTranslaterDataMining>().sourceOfAllData = new TextAsset("Red\r\nGreen\r\n");
			Engine.Step();
			// The language is switched only after the tool's step, so the files it wrote are in
			// place when TranslateIfAvailable reads them.
			Application.systemLanguage = SystemLanguage.Japanese;
			Assert.Equal("Green [ja]", "Green".TranslateIfAvailable());
			Assert.Equal(7, File.ReadAllLines("Assets/Resources/PRIDALIN/PRIDALINLocalization/Red.txt").Length);
		}
		finally
		{
			// Proxy, editor flag, language and directory are put back, and the two files the tool
			// wrote are deleted.
			page.Stop();
			Environment.SetEnvironmentVariable("http_proxy", proxy);
			Application.isEditor = false;
			Application.systemLanguage = SystemLanguage.English;
			Directory.SetCurrentDirectory(home);
			File.Delete(Path.Combine(saved, "Red.txt"));
			File.Delete(Path.Combine(saved, "Green.txt"));
			if (!hadTextFolder) Directory.Delete(Path.Combine(work, "TranslationText"));
		}
	}
}

using System.IO;
using PRIDALIN;
using UnityEngine;
using Xunit;

/// <summary>The paint view as callers open it: Instance from the prefab the host registers, then ShowPaintView.</summary>
public class PaintViewTests
{
	readonly PRIDALINPaintViewTest view;

	public PaintViewTests()
	{
		Play.FreshPrefs();
		Engine.Reset();
		Camera main = new GameObject("Main Camera").AddComponent<Camera>();
		main.tag = "MainCamera";
		PaintViewPrefab.Build();
		view = PRIDALINPaintViewTest.Instance;
		view.ShowPaintView(main);
		Engine.Run(0.2f);
	}

	void Click(string path)
	{
		Input.HostMousePosition = view.cam.WorldToScreenPoint(view.transform.Find(path).position);
		Input.HostSetMouseButton(0, true);
		Engine.Step();
		Input.HostSetMouseButton(0, false);
		Engine.Step();
	}

	[Fact]
	public void AStrokeIsPaintedRedToBlueUnderThePointer()
	{
		Input.HostSetMouseButton(0, true);
		for (int x = 300; x <= 600; x += 30)
		{
			Input.HostMousePosition = new Vector3(x, 400f, 0f);
			Engine.Step();
		}
		Input.HostSetMouseButton(0, false);
		Engine.Step();
		Texture2D paint = view.pridalinPaintView.PaintViewRenderTex;
		Color mid = paint.GetPixel(450, 400);
		Assert.True(mid.a > 0.9f && mid.g < 0.01f && mid.r + mid.b > 0.9f, mid.ToString());
		Assert.Equal(0f, paint.GetPixel(450, 450).a);
	}

	[Fact]
	public void ShareButtonsReachTheSharingPlugInAndSaveWritesThePicture()
	{
		SocialShareReceiver.Calls.Clear();
		Click("Share_Btn");
		Engine.Run(1.5f);
		foreach (string button in new[] { "Btn1_Facebook", "Btn2_Twitter", "Btn3_Email", "Btn4_Save" })
			Click("ShareBtns/" + button);
		Assert.Equal(new[] { "Share_FB", "Share_Twitter", "Share_Mail", "Share_Save" }, SocialShareReceiver.Calls);
		Texture2D saved = new Texture2D(1, 1);
		saved.LoadImage(File.ReadAllBytes(SocialShareReceiver.LastSavedFile));
		Assert.Equal(Screen.width, saved.width);
	}
}

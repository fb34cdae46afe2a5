/*
 * Tests the paint view as callers open it: a fresh main camera, the registered prefab, Instance,
 * then ShowPaintView, followed by 0.2 s of frames. Named searches the view's tree for an object,
 * and Click presses and releases the mouse over it for one frame each. The tests cover a painted
 * stroke, the four share buttons and a sticker's life from creation to deletion.
 */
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
		// The MainCamera tag lets Camera.main find this camera.
		main.tag = "MainCamera";
		PaintViewPrefab.Build();
		view = PRIDALINPaintViewTest.Instance;
		view.ShowPaintView(main);
		Engine.Run(0.2f);
	}

	/// <summary>The named object anywhere under the view.</summary>
	Transform Named(string name, Transform under = null)
	{
		// Searches depth first and returns the first match. It returns null when nothing under the
		// view has that name.
		foreach (Transform child in under ?? view.transform)
		{
			Transform found = child.name == name ? child : Named(name, child);
			if (found) return found;
		}
		return null;
	}

	void Click(string name)
	{
		// Aims at the object's screen point. If Named returns null, this line throws.
		Input.HostMousePosition = view.cam.WorldToScreenPoint(Named(name).position);
		Input.HostSetMouseButton(0, true);
		Engine.Step();
		Input.HostSetMouseButton(0, false);
		Engine.Step();
	}

	[Fact]
	public void AStrokeIsPaintedRedToBlueUnderThePointer()
	{
		Input.HostSetMouseButton(0, true);
		// Eleven pointer positions, from x 300 to 600 in steps of 30, all at y 400, with the
		// button held.
		for (int x = 300; x <= 600; x += 30)
		{
			Input.HostMousePosition = new Vector3(x, 400f, 0f);
			Engine.Step();
		}
		Input.HostSetMouseButton(0, false);
		Engine.Step();
		Texture2D paint = view.pridalinPaintView.PaintViewRenderTex;
		Color mid = paint.GetPixel(450, 400);
		// The pixel midway along the stroke is opaque and has no green, while 50 px above it is
		// fully transparent.
		Assert.True(mid.a > 0.9f && mid.g < 0.01f && mid.r + mid.b > 0.9f, mid.ToString());
		Assert.Equal(0f, paint.GetPixel(450, 450).a);
	}

	[Fact]
	public void ShareButtonsReachTheSharingPlugIn()
	{
		SocialShareReceiver.Calls.Clear();
		Click("Share_Btn");
		// Waits 1.5 s after Share_Btn before pressing the four share buttons.
		Engine.Run(1.5f);
		foreach (string button in new[] { "Btn1_Facebook", "Btn2_Twitter", "Btn3_Email", "Btn4_Save" })
			Click(button);
		// The receiver records one call per button, in the order they were pressed.
		Assert.Equal(new[] { "Share_FB", "Share_Twitter", "Share_Mail", "Share_Save" }, SocialShareReceiver.Calls);
	}

	[Fact]
	public void AStickerIsCreatedAnimatedInAndDraggedAndDeleteRemovesIt()
	{
		Click("ClipArt1_Btn");
		Click("ClipArt_1_2");
		Assert.Equal(1, view.clipArtsParent.childCount);
		Transform sticker = view.clipArtsParent.GetChild(0);
		Engine.Run(0.6f);
		// After 0.6 s of its entry animation, the sticker's local y is above 4.4.
		Assert.True(sticker.localPosition.y > 4.4f, sticker.localPosition.ToString());
		Vector3 from = view.cam.WorldToScreenPoint(sticker.position);
		Input.HostMousePosition = from;
		Input.HostSetMouseButton(0, true);
		Engine.Step();
		Input.HostMousePosition = from + new Vector3(64f, 32f, 0f);
		Engine.Step();
		Input.HostSetMouseButton(0, false);
		Engine.Step();
		// Dragging the pointer 64 px right moves the sticker 64 px on screen, to one decimal
		// place.
		Assert.Equal(64f, view.cam.WorldToScreenPoint(sticker.position).x - from.x, 1);
		Click("BrushColor_Btn");
		Click("Delete_Btn");
		// One more frame passes before the child count is read.
		Engine.Step();
		Assert.Equal(0, view.clipArtsParent.childCount);
	}
}

/*
 * Each test starts from fresh stored preferences, because xUnit builds a new instance for every
 * test and so runs the constructor each time. Some tests play through the Host command runner
 * returned by Play.Start, using its click, key, wait and drag commands. Others call Engine.Reset,
 * build the camera, quads or transforms they need by hand, and drive time with Engine.Run.
 * Assertions read either the Host's text view of the screen or the objects directly.
 */
using System.IO;
using PRIDALIN;
using UnityEngine;
using Xunit;

/// <summary>The framework rules the screens rest on, through the scripts that show them where one does.</summary>
public class FrameworkTests
{
	public FrameworkTests()
	{
		Play.FreshPrefs();
	}

	[Fact]
	public void InputXIsOffWhileTheExitPopupSlides()
	{
		AllRefrence r;
		Host host = Play.Start(out r);
		host.Run("key Escape");
		// Escape has started the exit popup sliding, so this click is dropped and the screen is
		// still Home; only after 1.2 s does the same click reach the menu.
		host.Run("click Play");
		Assert.Contains("(Home)", host.Show());
		host.Run("wait 1.2");
		host.Run("click Play");
		Assert.Contains("(Menu)", host.Show());
	}

	[Fact]
	public void FindRectFromQuadCoversTheQuadOnScreen()
	{
		Engine.Reset();
		var cam = new GameObject("Camera").AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 5f;
		cam.transform.position = new Vector3(0f, 0f, -10f);
		var quad = GameObject.CreatePrimitive(PrimitiveType.Quad).transform;
		quad.localScale = new Vector3(2f, 2f, 1f);
		// Orthographic size 5 shows 10 units over the screen height, and the expected rect implies
		// 64 pixels a unit. The 2-unit quad at the origin is then 128 pixels square, centred at
		// (480, 320), with its corner at 480 - 64 = 416 and 320 - 64 = 256.
		Assert.Equal(new Rect(416f, 256f, 128f, 128f), ScreenX.FindRectFromQuad(quad, cam));
	}

	[Fact]
	public void DoAnimateRunsToItsEndAndStopAndRemoveStopsIt()
	{
		Engine.Reset();
		Transform a = new GameObject("a").transform, b = new GameObject("b").transform;
		Animation2D.DoAnimate(a, new Vector3(4f, 0f, 0f), Animation2D.AnimationMode.LocalPosition, false, 0f, new PRIDALINAnimationCurve(), 0.5f, Vector3.one);
		Animation2D.DoAnimate(b, new Vector3(4f, 0f, 0f), Animation2D.AnimationMode.LocalPosition, false, 0f, new PRIDALINAnimationCurve(), 0.5f, Vector3.one);
		Engine.Run(0.25f);
		b.StopAndRemoveAllAnimations();
		// Read right after stopping, and compared again after another 0.5 s to show that b stayed
		// put.
		float stoppedAt = b.localPosition.x;
		Engine.Run(0.5f);
		// After 0.75 s in all, a must rest at its target to three decimal places.
		Assert.Equal(4f, a.localPosition.x, 3);
		// A range rather than exactly 2 asks only that b was caught partway along, neither at its
		// start nor at its end.
		Assert.InRange(stoppedAt, 1f, 3f);
		Assert.Equal(stoppedAt, b.localPosition.x);
	}

	[Fact]
	public void TouchDragManagerMovesARegisteredTransformKeepingItsDepth()
	{
		AllRefrence r;
		Host host = Play.Start(out r);
		GameObject piece = GameObject.CreatePrimitive(PrimitiveType.Quad);
		piece.name = "Piece";
		piece.transform.position = new Vector3(-200f, -2f, 0.5f);
		TouchDragManager.Instance.SetCamera(Camera.main);
		piece.transform.AddDragListener();
		host.Run("drag Piece -197 -3");
		// The drag moves x and y to the target while z keeps the 0.5 set above, within 0.01 units.
		Assert.True(Vector3.Distance(new Vector3(-197f, -3f, 0.5f), piece.transform.position) < 0.01f);
		piece.transform.RemoveDragListener();
		// With the listener removed, a second drag must leave the piece at the first drag's end
		// point.
		host.Run("drag Piece -199 -2");
		Assert.True(Vector3.Distance(new Vector3(-197f, -3f, 0.5f), piece.transform.position) < 0.01f);
	}

	[Fact]
	public void PlayerPrefsXValuesSurviveSaveUnderTheirPlainKeys()
	{
		PlayerPrefsX.SetInt("star_prefs_game3", 4);
		PlayerPrefsX.SetFloat("score_prefs_game3", 1.5f);
		PlayerPrefsX.Save();
		PlayerPrefs.HostForget();
		int stars;
		float score;
		Assert.True(PlayerPrefsX.GetInt("star_prefs_game3", out stars));
		Assert.True(PlayerPrefsX.GetFloat("score_prefs_game3", out score));
		// Reading through plain PlayerPrefs under the same key shows that PlayerPrefsX stores
		// values under the key as given.
		Assert.Equal(4, PlayerPrefs.GetInt("star_prefs_game3"));
		Assert.Equal(1.5f, score);
		// The out-form getters return false for a key that was never set.
		Assert.False(PlayerPrefsX.GetInt("star_prefs_game4", out stars));
	}

	[Fact]
	public void TranslateIfAvailableReadsTheToolsFileElseKeepsTheText()
	{
		// The translation file is written under the working directory, at the path the lookup is
		// expected to read.
		string folder = Path.Combine("Assets", "Resources", "PRIDALIN", "PRIDALINLocalization");
		Directory.CreateDirectory(folder);
		// The file holds one text per line; with French set, the fifth line, Violet, is expected,
		// so each line's place fixes the language it serves.
		File.WriteAllText(Path.Combine(folder, "Purple.txt"), "Morado\nأرجواني\n紫色\n紫色\nViolet\n紫\nФиолетовый");
		Application.systemLanguage = SystemLanguage.French;
		Assert.Equal("Violet", "Purple".TranslateIfAvailable());
		// With no file for Orange, the text comes back unchanged.
		Assert.Equal("Orange", "Orange".TranslateIfAvailable());
		Application.systemLanguage = SystemLanguage.English;
		// English gets the key itself rather than any line of the file.
		Assert.Equal("Purple", "Purple".TranslateIfAvailable());
	}
}

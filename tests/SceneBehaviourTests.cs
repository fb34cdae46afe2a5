/*
 * Tests the scene's small behaviours on bare GameObjects, advancing the engine one frame at a
 * time. The constructor gives each test fresh prefs and a reset engine. Where a component needs a
 * field set before it starts, the object is kept inactive while the component is added. This works
 * because Unity runs Awake only once the object is active.
 */
using UnityEngine;
using Xunit;

/// <summary>The scene's small behaviours, each on an object the test gives it, run over frames.</summary>
public class SceneBehaviourTests
{
	public SceneBehaviourTests()
	{
		Play.FreshPrefs();
		Engine.Reset();
	}

	static T On<T>(string name) where T : Component
	{
		// Creates a new named GameObject with a single T added.
		return new GameObject(name).AddComponent<T>();
	}

	[Fact]
	public void ChesseAndStraightTextKeepTheirRotationUnderASpinningParent()
	{
		var parent = new GameObject("Wheel").transform;
		var cheese = On<chesse_rotation_zero>("Cheese");
		var label = new GameObject("Label");
		label.SetActive(false);
		// temp is set while the label is inactive, so it is already in place when the component
		// first runs.
		label.AddComponent<straight_text>().temp = label;
		label.SetActive(true);
		cheese.transform.parent = parent;
		label.transform.parent = parent;
		parent.Rotate(0f, 0f, 40f);
		Engine.Step();
		// Both children were turned 40° about z along with their parent, and after one frame their
		// world z is back at 0.
		Assert.Equal(0f, cheese.transform.eulerAngles.z, 3);
		Assert.Equal(0f, label.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void JumpingEffectBobsAlongYAroundItsRestPosition()
	{
		var jumper = On<Jumping_Effect>("Jumper");
		jumper.transform.position = new Vector3(3f, 2f, 0f);
		float min = float.MaxValue, max = float.MinValue;
		for (int i = 0; i < 120; i++)
		{
			Engine.Step();
			min = Mathf.Min(min, jumper.transform.position.y);
			max = Mathf.Max(max, jumper.transform.position.y);
			Assert.Equal(3f, jumper.transform.position.x);
		}
		// Over 120 frames, x stays at 3 while y swings from 1 to 3, that is, 1 either side of the
		// rest height of 2.
		Assert.Equal(1f, min, 1);
		Assert.Equal(3f, max, 1);
	}

	[Fact]
	public void ScaleMouseParentBreathesOnYOnly()
	{
		var mouse = new GameObject("Mouse");
		mouse.SetActive(false);
		// The breathing curve is set before activation, as with the label above.
		mouse.AddComponent<scale_mouse_parent>().breathing = new PRIDALIN.PRIDALINAnimationCurve();
		mouse.SetActive(true);
		float max = 1f;
		for (int i = 0; i < 240; i++)
		{
			Engine.Step();
			max = Mathf.Max(max, mouse.transform.localScale.y);
			Assert.Equal(1f, mouse.transform.localScale.x);
		}
		// Over 240 frames, only y changes, peaking at 1.2 while x stays 1.
		Assert.Equal(1.2f, max, 2);
	}

	[Fact]
	public void DrawlineFirstClickShowsTheLineAndTheNextHidesIt()
	{
		var line = On<drawline>("Line");
		line.point_a = new GameObject("A");
		line.point_b = new GameObject("B");
		line.point_b.transform.localPosition = new Vector3(1f, 2f, 0f);
		// One frame passes first, so the component's start-up runs before the first message.
		Engine.Step();
		line.SendMessage("Action_first_click");
		Assert.True(line.beam.enabled);
		// The first call enables the beam with its end at B, and the second call disables it.
		Assert.Equal(new Vector3(1f, 2f, 0f), line.beam.GetPosition(1));
		line.SendMessage("Action_first_click");
		Assert.False(line.beam.enabled);
	}

	[Fact]
	public void QuitOrQuitsOnEscape()
	{
		On<Quit_or>("Quit");
		Engine.Step();
		Assert.False(Application.HostQuitRequested);
		// A new Host sends Escape through the same input the component reads.
		new Host().Key("Escape");
		Assert.True(Application.HostQuitRequested);
	}

	[Fact]
	public void QuitOrAfterAPauseQuitsUnlessATapComesWithinItsFrames()
	{
		var quit = On<Quit_or>("Quit");
		Engine.Step();
		quit.SendMessage("OnApplicationPause");
		Engine.Step(200);
		// After a pause, 200 frames pass without a quit. The tap that follows must cancel that
		// pause; otherwise the quit would come during the next 200 frames.
		Assert.False(Application.HostQuitRequested);
		Input.HostSetMouseButton(0, true);
		Engine.Step();
		Input.HostSetMouseButton(0, false);
		quit.SendMessage("OnApplicationPause");
		Engine.Step(200);
		Assert.False(Application.HostQuitRequested);
		Engine.Step(100);
		// Without a tap, the quit falls between frames 201 and 300 after the pause.
		Assert.True(Application.HostQuitRequested);
	}

	[Theory]
	[InlineData("NoToPopUp", 0)]
	[InlineData("Download", 1)]
	public void PopupSelectionPressTintsAndAClickClosesThePopup(string button, int storeRequests)
	{
		var cam = On<Camera>("Camera");
		cam.tag = "MainCamera";
		// The camera sits at z -10, and the 2×2 quad under the popup sits at the origin, so a
		// press at the origin's screen point hits the quad.
		cam.transform.position = new Vector3(0f, 0f, -10f);
		var popup = On<DownloadPopUpAtStart_New>("Popup");
		GameObject quad = GameObject.CreatePrimitive(PrimitiveType.Quad);
		quad.name = button;
		quad.transform.parent = popup.transform;
		quad.transform.localScale = new Vector3(2f, 2f, 1f);
		var selection = quad.AddComponent<PopupSelection>();
		selection.PopupObject = popup;
		selection.TouchedColor = Color.red;
		Engine.Step();
		Input.HostMousePosition = cam.WorldToScreenPoint(Vector3.zero);
		Input.HostSetMouseButton(0, true);
		Engine.Step();
		Assert.Equal(Color.red, quad.GetComponent<Renderer>().material.color);
		// While pressed, the quad is tinted red and its x scale shrinks from 2 to 1.
		Assert.Equal(1f, quad.transform.localScale.x);
		Input.HostSetMouseButton(0, false);
		Engine.Step();
		Assert.Equal(storeRequests, popup.MarketRequests);
		// Download makes one store request and NoToPopUp none. In both cases the popup is
		// destroyed, and Unity's equality then reports it as null.
		Assert.True(popup == null);
	}
}

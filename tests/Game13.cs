/*
 * Plays game 13 by dragging the pump handle to set heights at x = 363.5, with Down taking it to y
 * = 1.3 and Up to y = 2.5. A stroke counts when the handle comes down after being lifted high
 * enough. Fifteen strokes inflate the mouse, switch off the handle's collider and end the round
 * with the time saved.
 */
using UnityEngine;
using Xunit;

public class Game13Tests
{
	AllRefrence r;
	Host host;
	Game13_script g;
	const string Down = "drag Pump_handle 363.5 1.3", Up = "drag Pump_handle 363.5 2.5";

	public Game13Tests()
	{
		host = Play.Open(13, out r);
		g = r.ScriptOfGame13;
		host.Run("click rectOriginal");
	}

	/// <summary>Full strokes (down, then up again).</summary>
	void Pump(int strokes)
	{
		for (int i = 0; i < strokes; i++) { host.Run(Down); host.Run(Up); }
	}

	[Fact]
	public void FifteenStrokesLaunchTheMouseAndScoreTheTime()
	{
		Vector3 scale = g.Mouse.localScale;
		Pump(15);
		// After fifteen strokes the mouse is 4.5 wider on x than at the start.
		Assert.Equal(scale.x + 4.5f, g.Mouse.localScale.x, 3);
		Assert.False(g.Pump_handle.GetComponent<Collider>().enabled);
		float ms = (int)(g.Timer_value * 1000);
		host.Run("wait 6");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game13"));
		Assert.Equal(ms, PlayerPrefs.GetFloat("score_prefs_game13"));
		// Reset from the score screen reopens game 13 with the starting scale and a zero count.
		host.Run("click ResetMainBtn");
		Assert.Contains("(Game 13)", host.Show());
		Assert.Equal(scale, g.Mouse.localScale);
		Assert.Equal(0, g.Counter_pump);
	}

	[Fact]
	public void AStrokeCountsOnlyAfterTheHandleIsLiftedAgain()
	{
		host.Run(Down);
		host.Run(Down);
		// Lifting only to 2.3 does not rearm the stroke, since the Down after it leaves the count
		// at 1; the rearm height therefore lies above 2.3 and at or below 2.5.
		host.Run("drag Pump_handle 363.5 2.3");
		host.Run(Down);
		Assert.Equal(1, g.Counter_pump);
		host.Run(Up);
		host.Run(Down);
		// A drag far below stops the handle at y = 1.2, its lowest point.
		host.Run("drag Pump_handle 363.5 -3");
		Assert.Equal(2, g.Counter_pump);
		Assert.Equal(1.2f, g.Pump_handle.position.y, 3);
	}

	[Fact]
	public void StrokesBeforeTheReadyTapDoNotCount()
	{
		host.Run("click Replay_TouchDown");
		// Without the ready tap the strokes are not counted, and six seconds later the game is
		// still open.
		Pump(15);
		Assert.Equal(0, g.Counter_pump);
		host.Run("wait 6");
		Assert.Contains("(Game 13)", host.Show());
	}

	[Fact]
	public void WithoutFifteenStrokesTheRoundNeverEnds()
	{
		Pump(14);
		// Fourteen strokes leave the round open with the timer past 30 s, and leaving by the menu
		// saves no stars.
		host.Run("wait 30");
		Assert.Contains("(Game 13)", host.Show());
		Assert.True(g.Timer_value > 30f);
		host.Run("click Menu_TouchDown");
		Assert.Contains("(Menu)", host.Show());
		Assert.False(PlayerPrefs.HasKey("star_prefs_game13"));
	}
}

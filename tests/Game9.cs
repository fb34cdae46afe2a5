/*
 * Tests game 9, where each tap on Car moves it by an amount that depends on the tap rate. The main
 * camera is parented to the car. Fast taps carry the car past the finish for five stars. Taps
 * before the ready tap do nothing, and Help pauses the clock and returns to board 2 on Escape.
 */
using UnityEngine;
using Xunit;

public class Game9Tests
{
	AllRefrence r;
	Host host;
	Game9_script g;

	public Game9Tests()
	{
		host = Play.Open(9, out r);
		g = r.ScriptOfGame9;
		Run("click rectOriginal");
	}

	void Run(params string[] lines) { foreach (string l in lines) host.Run(l); }

	/// <summary>After Help, 40 taps 0.1 s apart finish the round (each tap's tween replaces the last).</summary>
	[Fact]
	public void FastTapsDriveTheCameraPastTheFinishForFiveStars()
	{
		Run("click Help_TouchDown", "wait 1", "key Escape", "wait 1");
		// 40 taps, each followed by a 0.065 s wait.
		for (int i = 0; i < 40; i++) Run("click Car", "wait 0.065");
		host.Run("wait 1");
		int ms = (int)(g.Timer_value * 1000);
		// The finishing time, in whole milliseconds, must lie between 1 s and 7 s.
		Assert.InRange(ms, 1000, 7000);
		host.Run("wait 5");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game9"));
		Assert.Equal(ms, PlayerPrefs.GetFloat("score_prefs_game9"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 9:5 ", host.Show());
		Assert.Contains("board: 2", host.Show());
		// After leaving for the menu, the car is back at the same position it holds before the
		// ready tap.
		Assert.Equal(new Vector3(227f, -1f, -6f), g.Car.position);
	}

	[Theory]
	[InlineData(0.1f, 15f)]    // 10 taps/s, at least 5.5: 1.5 units per tap/s
	[InlineData(0.25f, 2.8f)]  // 4 taps/s: 0.7 units per tap/s
	public void EachTapMovesTheCarByTheTapRate(float gap, float step)
	{
		// The tap made 5 s after the first fixes a starting x for the measured tap that follows.
		Run("click Car", "wait 5", "click Car");   // a tap 5 s after the last moves it 0.7 * 0.2 units
		float x = g.Car.position.x;
		Run("wait " + (gap - 0.035f), "click Car", "wait 1");
		Assert.InRange(g.Car.position.x - x, step, step + 0.15f);
		// The main camera's parent is the car, so the camera moves with it.
		Assert.Equal(g.Car, r.ScriptOfGame9.MainCamera.transform.parent);
	}

	[Fact]
	public void TapsBeforeTheReadyTapLeaveTheCarWhereItIs()
	{
		Run("click Replay_TouchDown", "click Car", "wait 1");
		Assert.Equal(new Vector3(227f, -1f, -6f), g.Car.position);
	}

	[Fact]
	public void HelpOpensAtTheCarAndPausesTheClockEscapeGoesBackToBoardTwo()
	{
		Run("click Help_TouchDown", "wait 3");
		// The hint board opens at the asserted position, at the same x as the car.
		Assert.Equal(new Vector3(227f, 1f, -3.5f), g.HintBoard.transform.position);
		// After 3 s with help open, the clock shows no more than 0.06 s.
		Assert.InRange(g.Timer_value, 0f, 0.06f);
		Run("key Escape", "wait 0.6", "key Escape");
		Assert.Contains("(Menu)", host.Show());
		Assert.Contains("board: 2", host.Show());
		// Leaving clears both enabled and onceReady.
		Assert.False(g.enabled || g.onceReady);
	}
}

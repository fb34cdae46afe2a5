/*
 * Plays game 10, where a tap on the mouse makes it jump a distance set by the height of the power
 * bar, and three jumps make a round. The constructor starts the round. Jump polls in 16 ms steps
 * before tapping. The tests read distance, jump count and camera position from the script, then
 * check the score screen and saved preferences.
 */
using PRIDALIN;
using UnityEngine;
using Xunit;

public class Game10Tests
{
	AllRefrence r;
	Host host;
	Game10_script g;

	public Game10Tests()
	{
		host = Play.Open(10, out r);
		g = r.ScriptOfGame10;
		Run("click rectOriginal");
	}

	void Run(params string[] lines) { foreach (string l in lines) host.Run(l); }

	/// <summary>Waits until input is back and the power bar is at least <paramref name="y"/> high, then taps the mouse.</summary>
	void Jump(float y)
	{
		while (!InputX.enabled || g.Cheese_power.position.y < y) host.Run("wait 0.016");
		host.Run("click Mouse");
	}

	[Fact]
	public void ThreeJumpsNearTheTopOfTheBarGiveFiveStars()
	{
		Jump(3.6f);
		Jump(3.6f);
		host.Run("wait 3.3");
		Assert.Equal(275f, g.MainCamera.transform.position.x, 1);   // past 7.5 the camera pans 5 units
		Jump(3.6f);
		// Rounded to tenths because the saved score must equal this value exactly; totals from 10
		// to 11.4 are expected to give five stars.
		float total = Mathf.Round(g.display_distance * 10) / 10;
		Assert.InRange(total, 10f, 11.4f);
		host.Run("wait 6");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game10"));
		Assert.Equal(total, PlayerPrefs.GetFloat("score_prefs_game10"));
		host.Run("click MenuMainBtn");
		// The menu lists game 10 with its stars as " 10:5 " and opens on board 2.
		Assert.Contains(" 10:5 ", host.Show());
		Assert.Contains("board: 2", host.Show());
	}

	[Fact]
	public void EachJumpIsTheBarHeightAndTapsWaitForTheLanding()
	{
		Jump(0f);
		float first = g.display_distance;
		Assert.InRange(first, 0.3f, 0.6f);
		// The tap half a second after the first jump comes before the landing and is dropped, so
		// the jump count is still 1.
		Run("wait 0.5", "click Mouse", "wait 0.6");
		Assert.Equal(1, g.No_of_jumps);
		// The mouse starts at x = 264.367 and moves on by the length of the first jump.
		Assert.Equal(264.367f + first, g.Jumper_Mouse.position.x, 3);
		Jump(0f); Jump(0f);
		host.Run("wait 6");
		// The distance text shows the total to one decimal.
		Assert.Equal(g.display_distance.ToString("f1"), g.Distance.text);
		Assert.Contains("stars won: 0", host.Show());
		Assert.Equal(0, PlayerPrefs.GetInt("star_prefs_game10"));
	}

	[Fact]
	public void MenuAndEscapeLeaveForBoardTwoAndReplayStartsAfresh()
	{
		Jump(2f);
		Run("wait 1.2", "click Replay_TouchDown");
		// Replay resets both the distance and the mouse's start position.
		Assert.Equal(0f, g.display_distance);
		Assert.Equal(264.367f, g.Jumper_Mouse.position.x, 3);
		Run("click Help_TouchDown", "wait 0.6", "key Escape", "wait 0.6", "key Escape");
		Assert.Contains("(Menu)", host.Show());
		Assert.Contains("board: 2", host.Show());
		Assert.False(g.enabled);
	}
}

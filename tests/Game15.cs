/*
 * Plays game 15, where the mouse bites cheese pieces tapped one by one; the constructor opens the
 * game and each test makes the ready tap itself. A bite shows the beam and the open-mouth texture,
 * then within 0.1 s hides the beam and the piece and counts the bite. Eight bites end the round
 * with the time saved.
 */
using UnityEngine;
using Xunit;

public class Game15Tests
{
	AllRefrence r;
	Host host;
	Game15_script g;

	public Game15Tests()
	{
		host = Play.Open(15, out r);
		g = r.ScriptOfGame15;
	}

	[Fact]
	public void EightBitesWinAndScoreTheTime()
	{
		host.Run("click rectOriginal");
		for (int i = 1; i <= 8; i++) host.Run("click Cheese" + i + "_TouchDown");
		host.Run("wait 0.1");
		// Truncated to whole milliseconds, the form the saved score must match.
		float ms = (int)(g.Timer_value * 1000);
		host.Run("wait 6");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game15"));
		Assert.Equal(ms, PlayerPrefs.GetFloat("score_prefs_game15"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 15:5 ", host.Show());
	}

	[Fact]
	public void ABiteShowsTheBeamThenHidesThePiece()
	{
		// Before the ready tap the pieces are inactive, so Host.Run reports no active object
		// instead of clicking.
		Assert.StartsWith("no active object", host.Run("click Cheese1_TouchDown"));
		host.Run("click rectOriginal");
		host.Run("click Cheese3_TouchDown");
		Assert.True(g.beam.enabled);
		Assert.Same(g.Mouth_open_texture, g.Mouse.GetComponent<Renderer>().material.mainTexture);
		host.Run("wait 0.1");
		Assert.False(g.beam.enabled || g.Cheese_Button[2].activeSelf);
		Assert.Equal(1, g.counter);
		// The bitten piece is now inactive and cannot be tapped again.
		Assert.StartsWith("no active object", host.Run("click Cheese3_TouchDown"));
	}

	[Fact]
	public void TwoQuickTapsOnOnePieceCountOneBite()
	{
		host.Run("click rectOriginal");
		host.Run("click Cheese3_TouchDown");
		// The second tap comes before the piece is hidden, yet it still adds nothing.
		host.Run("click Cheese3_TouchDown");
		host.Run("wait 0.2");
		Assert.Equal(1, g.counter);
	}

	[Fact]
	public void WithoutEightBitesTheRoundRunsOnUntilReplay()
	{
		host.Run("click rectOriginal");
		for (int i = 1; i <= 7; i++) host.Run("click Cheese" + i + "_TouchDown");
		host.Run("wait 20");
		Assert.Contains("(Game 15)", host.Show());
		Assert.Equal(7, g.counter);
		// Replay clears the count, hides the mouse, brings the pieces back and resets the timer
		// text; the seven bites saved nothing.
		host.Run("click Replay_TouchDown");
		Assert.Equal(0, g.counter);
		Assert.False(g.Mouse.activeSelf);
		Assert.True(g.Cheese_Button[0].activeSelf);
		Assert.Equal("0.000", g._Timer.text);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game15"));
	}
}

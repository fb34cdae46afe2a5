/*
 * Tests for game 17 drive each round through Host command strings. Each test gets a fresh game
 * opened from the Menu and has the start press on rectOriginal already made. The tests then drag
 * the Mouse between the two drums and read the results from host.Show, PlayerPrefs and the public
 * fields of the game script.
 */
using UnityEngine;
using Xunit;

public class Game17Tests
{
	AllRefrence r;
	Host host;
	Game17_Script g;

	public Game17Tests()
	{
		host = Play.Open(17, out r);
		g = r.ScriptOfGame17;
		host.Run("click rectOriginal");
	}

	/// <summary>Drags the mouse to the other drum <paramref name="n"/> times, waiting <paramref name="pause"/> s after each.</summary>
	void Drum(int n, float pause = 0f)
	{
		for (int i = 0; i < n; i++)
		{
			// The next drag target depends on where the mouse is now, so every hit lands on the
			// other drum. For example, from 480 the first drag goes to 500 (clamped to 485), the
			// next to 460, the next to 500 again.
			host.Run(g.Mouse.position.x > 480f ? "drag Mouse 460 0" : "drag Mouse 500 0");
			host.Run("wait " + pause);
		}
	}

	[Fact]
	public void ThirtyQuickDrumHitsWinFiveStars()
	{
		Drum(30);
		host.Run("wait 5");
		Assert.Contains("stars won: 5", host.Show());
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game17"));
		Assert.InRange(PlayerPrefs.GetFloat("score_prefs_game17"), 5000f, 10000f);
		host.Run("click MenuMainBtn");
		Assert.Contains(" 17:5 ", host.Show());
	}

	[Fact]
	public void OnlyAlternateDrumsCountAndASlowRoundEarnsFewerStars()
	{
		host.Run("drag Mouse 500 0");
		Assert.Equal(485f, g.Mouse.position.x);   // clamped by the drag script, within 2 of Drum_R
		host.Run("drag Mouse 480 0");
		host.Run("drag Mouse 500 0");
		Assert.Equal(1, g.counter);
		// One hit is already counted, so 29 more hits, each followed by a 0.6 s wait, make the
		// slow round that should end with two stars.
		Drum(29, 0.6f);
		host.Run("wait 5");
		Assert.Contains("stars won: 2", host.Show());
		Assert.InRange(PlayerPrefs.GetFloat("score_prefs_game17"), 20000f, 30000f);
		host.Run("click ResetMainBtn");
		// After the reset the counter is zero, the ready flag is cleared and the mouse is back at
		// x 480.
		Assert.True(g.counter == 0 && !g.onceReady && g.Mouse.position.x == 480f);
		host.Run("click Menu_TouchDown");
		Assert.Contains("board: 3", host.Show());
	}

	[Fact]
	public void DrumHitsBeforeReadyOrUnderTheHintBoardDoNotCount()
	{
		// Replay clears the ready state, so these hits, and the later ones made while the help
		// board is open, must leave the counter at zero.
		host.Run("click Replay_TouchDown");
		Drum(3);
		host.Run("drag Mouse 480 0");
		host.Run("click rectOriginal");
		host.Run("click Help_TouchDown");
		Drum(3);
		Assert.Equal(0, g.counter);
	}

	[Fact]
	public void HelpPausesReplayResetsEscapeLeaves()
	{
		Games16to20.HelpReplayEscape(host, g._Timer, 3);
	}
}

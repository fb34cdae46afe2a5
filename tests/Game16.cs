/*
 * Plays game 16, where the mouse pops out of a hole and is hit by tapping it while its collider is
 * on. Hit first waits for any current pop to end, then for the next pop with its collider on,
 * repeating this skip more times, so Hit(1) lets one pop go unhit. Seven hits end the round, and
 * unhit pops cost time and stars. Games16to20 holds the help, close, escape, replay and menu
 * checks of games 16 to 20 and expects a round already started.
 */
using System;
using UnityEngine;
using Xunit;

public class Game16Tests
{
	AllRefrence r;
	Host host;
	Game16_Script g;

	public Game16Tests()
	{
		host = Play.Open(16, out r);
		g = r.ScriptOfGame16;
		host.Run("click rectOriginal");
	}

	/// <summary>Lets <paramref name="skip"/> pops of the mouse go by, waits for the next (collider on), and hits it.</summary>
	void Hit(int skip = 0)
	{
		for (int k = 0; k <= skip; k++)
		{
			while (g.Mouse_cuttt.activeSelf) host.Run("wait 0.01");
			while (!g.Mouse_cuttt.activeSelf || !g.Mouse_cuttt.GetComponent<Collider>().enabled) host.Run("wait 0.01");
		}
		// Host.Run answers "clicked" with the name when the tap reaches an active object.
		Assert.Equal("clicked Mouse_cutt_TouchDown", host.Run("click Mouse_cutt_TouchDown"));
	}

	[Fact]
	public void SevenQuickHitsWinFiveStars()
	{
		for (int i = 0; i < 7; i++) Hit();
		host.Run("wait 5");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Contains("coins: 5  stars: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game16"));
		Assert.InRange(PlayerPrefs.GetFloat("score_prefs_game16"), 5900f, 7000f);
		host.Run("click MenuMainBtn");
		string menu = host.Show();
		Assert.Contains("board: 2", menu);
		Assert.Contains(" 16:5 ", menu);
	}

	[Fact]
	public void APopCountsOnceAndMissedPopsCostStars()
	{
		Hit();
		// A second tap on the same pop does not count.
		host.Run("click Mouse_cutt_TouchDown");
		Assert.Equal(1, g.hit_counter);
		// Six more hits, each after one missed pop, drop the result to two stars and 11 to 15
		// seconds.
		for (int i = 0; i < 6; i++) Hit(1);
		host.Run("wait 5");
		Assert.Contains("stars won: 2", host.Show());
		Assert.InRange(PlayerPrefs.GetFloat("score_prefs_game16"), 11000f, 15000f);
		host.Run("click ResetMainBtn");
		Assert.Contains("(Game 16)", host.Show());
		// Reset leaves the script enabled, waiting for its ready tap, with no hits.
		Assert.True(g.enabled && !g.onceReady && g.hit_counter == 0);
		host.Run("click rectOriginal");
		while (g.parent_Mouse_hole.localScale.x < 3f) host.Run("wait 0.01");
		host.Run("click Mouse_cutt_TouchDown");
		Assert.Equal(1, g.hit_counter);   // the replayed round's first pop can be hit
		host.Run("click Menu_TouchDown");
		Assert.Contains("(Menu)", host.Show());
	}

	[Fact]
	public void HitsBeforeTheReadyTapDoNotCount()
	{
		host.Run("click Replay_TouchDown");
		for (int i = 0; i < 7; i++)
		{
			// pops above the Ready strip, so the hit is no Ready tap
			while (!g.Mouse_cuttt.activeSelf || !g.Mouse_cuttt.GetComponent<Collider>().enabled || g.Mouse_cuttt.transform.position.y < -0.5f) host.Run("wait 0.01");
			host.Run("click Mouse_cutt_TouchDown");
		}
		host.Run("wait 1");
		// None of the seven hits counted, and the round is still on.
		Assert.Equal(0, g.hit_counter);
		Assert.Contains("(Game 16)", host.Show());
	}

	[Fact]
	public void HelpPausesReplayResetsEscapeLeaves()
	{
		// Board 2 is where the menu must open on leaving game 16.
		Games16to20.HelpReplayEscape(host, g._Timer, 2);
	}
}

/// <summary>The frame shared by games 16-20 (Help, Close, Escape, Replay, Menu), played on a started round.</summary>
public static class Games16to20
{
	public static void HelpReplayEscape(Host host, TextMesh timer, int board)
	{
		// The same check runs twice, closing the board once with Close and once with Escape.
		foreach (string close in new[] { "click Close", "key Escape" })
		{
			host.Run("click Help_TouchDown"); host.Run("wait 0.6");
			string t = timer.text;
			host.Run("wait 0.5");
			// While the board is open the timer text does not change; after closing it moves
			// again.
			Assert.Equal(t, timer.text);
			host.Run(close); host.Run("wait 0.6");
			Assert.NotEqual(t, timer.text);
		}
		host.Run("click Replay_TouchDown"); host.Run("wait 0.5");
		// Half a second after Replay the timer still reads 0.000.
		Assert.Equal("0.000", timer.text);
		host.Run("key Escape");
		string menu = host.Show();
		Assert.Contains("(Menu)", menu);
		Assert.Contains("board: " + board, menu);
	}
}

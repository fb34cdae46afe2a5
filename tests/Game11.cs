/*
 * Plays game 11, where eight mice show numbers and must be tapped from smallest to largest. The
 * constructor starts the round and sorts the script's Unsorted_array into that order. Tap finds a
 * value's index in the unsorted array and adds 1, so the value at index 0 sits on
 * Mouse_1_TouchDown. A correct run ends on the score screen with the time saved; a wrong tap fails
 * the level and freezes the clock.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Game11Tests
{
	AllRefrence r;
	Host host;
	Game11_script g;
	int[] order;

	public Game11Tests()
	{
		host = Play.Open(11, out r);
		g = r.ScriptOfGame11;
		host.Run("click rectOriginal");
		order = g.Unsorted_array.OrderBy(v => v).ToArray();
	}

	/// <summary>Taps the mouse that shows <paramref name="value"/>.</summary>
	void Tap(int value) { host.Run("click Mouse_" + (Array.IndexOf(g.Unsorted_array, value) + 1) + "_TouchDown"); }

	[Fact]
	public void EightMiceInOrderWinAndSaveTheTime()
	{
		// The values must be eight distinct numbers from 1 to 99; with a repeated value, IndexOf
		// in Tap could reach only the first mouse showing it.
		Assert.Equal(8, order.Distinct().Count(v => v >= 1 && v <= 99));
		foreach (int v in order) Tap(v);
		// Truncated to whole milliseconds, the form the saved score must match.
		float ms = (int)(g.Timer_value * 1000);
		host.Run("wait 5");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Contains("coins: 5  stars: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game11"));
		Assert.Equal(ms, PlayerPrefs.GetFloat("score_prefs_game11"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 11:5 ", host.Show());
	}

	[Fact]
	public void AWrongTapFailsAndMarksTheExpectedMouse()
	{
		Tap(order[0]);
		// Skipping order[1] makes this the wrong tap; the clock then stays frozen and the skipped
		// mouse's number turns red.
		Tap(order[2]);
		float t = g.Timer_value;
		host.Run("wait 1");
		Assert.Equal(t, g.Timer_value);
		Assert.Contains("lvl_failed=Level failed", host.Show());
		Assert.Equal(Color.red, g.Numbers_TextMeshes[Array.IndexOf(g.Unsorted_array, order[1])].color);
		// A tap after the failure does not count, so counter stays at the one correct tap.
		Tap(order[1]);
		Assert.Equal(1, g.counter);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game11"));
		host.Run("click Replay_TouchDown");
		// Replay puts a question mark back on the numbers and clears the failure text.
		Assert.Contains("Numbers_TextMeshes[0]=?", host.Show());
		Assert.DoesNotContain("lvl_failed=", host.Show());
	}

	[Fact]
	public void TapsBeforeTheReadyTapDoNothing()
	{
		// Replay leaves the round waiting for its ready tap, so the taps that follow change
		// nothing.
		host.Run("click Replay_TouchDown");
		for (int i = 1; i <= 8; i++) host.Run("click Mouse_" + i + "_TouchDown");
		host.Run("wait 1");
		Assert.Equal(0, g.counter);
		Assert.Contains("(Game 11)", host.Show());
		Assert.DoesNotContain("lvl_failed=", host.Show());
	}

	[Fact]
	public void TheClockStopsWhileTheHintBoardIsOpen()
	{
		host.Run("click Help_TouchDown");
		host.Run("wait 1");
		float t = g.Timer_value;
		host.Run("wait 1");
		Assert.Equal(t, g.Timer_value);
		// The first Escape closes the board and the clock runs again; the second Escape leaves for
		// the menu on board 2.
		host.Run("key Escape");
		host.Run("wait 1");
		Assert.True(g.Timer_value > t);
		host.Run("key Escape");
		Assert.Contains("(Menu)", host.Show());
		Assert.Equal(2, MenuScript.levelBoardNum);
	}
}

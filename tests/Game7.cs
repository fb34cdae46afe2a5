/*
 * Tests game 7, where 27 mice named Mouse1 to Mouse27 are clicked to pop them. Popping stops at 5
 * s, and the saved score is the pop count. Both all 27 pops and 8 pops are checked for their star
 * counts. Reset shows every mouse again, and taps before the start tap pop nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Game7Tests
{
	AllRefrence r;
	Host host;
	Game7_script g;

	public Game7Tests()
	{
		host = Play.Open(7, out r);
		g = r.ScriptOfGame7;
		Run("click rectOriginal");
	}

	void Run(params string[] lines) { foreach (string l in lines) host.Run(l); }

	/// <summary>
	/// Clicks mice 1 up to count, in order.
	/// </summary>
	void Pop(int count) { for (int i = 1; i <= count; i++) host.Run("click Mouse" + i + "_TouchDown"); }

	[Fact]
	public void PoppingAllMiceInFiveSecondsGivesFiveStars()
	{
		Pop(27);
		Assert.Equal(27, g.poped);
		Assert.False(g.Mouses.Any(m => m.activeSelf));
		host.Run("wait 9");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game7"));
		// The saved score is the pop count itself, not a time.
		Assert.Equal(27f, PlayerPrefs.GetFloat("score_prefs_game7"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 7:5 ", host.Show());
	}

	[Fact]
	public void AtFiveSecondsTheMiceStopAndThePopsAreScored()
	{
		Pop(8);
		// Waits until just under 4.95 s on the clock: if the timer reads 0.2, the wait is 4.75.
		host.Run("wait " + (4.95f - g.Timer_value));
		Assert.True(g.Mouses[26].GetComponent<Collider>().enabled);
		host.Run("wait 0.1");
		Assert.Contains("_Timer=5.000", host.Show());
		// Once the clock reads 5.000, the mouse colliders are off, so the click below leaves poped
		// at 8.
		Assert.False(g.Mouses[26].GetComponent<Collider>().enabled);
		host.Run("click Mouse27_TouchDown");
		Assert.Equal(8, g.poped);
		host.Run("wait 5");
		Assert.Contains("stars won: 2", host.Show());
		Assert.Equal(2, PlayerPrefs.GetInt("star_prefs_game7"));
		host.Run("click ResetMainBtn");
		Assert.Contains("(Game 7)", host.Show());
		// Reset shows every mouse again with its collider on and sets the count back to zero.
		Assert.True(g.Mouses.All(m => m.activeSelf && m.GetComponent<Collider>().enabled));
		Assert.Equal(0, g.poped);
	}

	[Fact]
	public void TapsBeforeTheStartTapPopNothing()
	{
		host.Run("click Replay_TouchDown");
		Pop(27);
		Assert.Equal(0, g.poped);
		Assert.True(g.Mouses.All(m => m.activeSelf));
	}
}

/*
 * Tests game 4, opened from the menu by Play.Open, where clicking rectOriginal starts the round. A
 * tap on Mice2_TouchDown after 5 s wins, and the score is the time past 5 s. A tap before 5 s, or
 * no tap by 7 s, fails. Replay then puts the mouse and the clock back to the start.
 */
using UnityEngine;
using Xunit;

public class Game4Tests
{
	AllRefrence r;
	Host host;
	Game4_Script g;

	public Game4Tests()
	{
		host = Play.Open(4, out r);
		g = r.ScriptOfGame4;
	}

	/// <summary>
	/// A failure shows the failed text and disables the mouse's collider. It also holds the mouse
	/// still for a second and saves no star pref.
	/// </summary>
	void AssertFailed()
	{
		Assert.Contains("Lvl_failed=Level failed", host.Show());
		Assert.False(g.mice_jumping.GetComponent<Collider>().enabled);
		Vector3 at = g.mice_jumping.position;
		host.Run("wait 1");
		Assert.Equal(at, g.mice_jumping.position);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game4"));
	}

	[Fact]
	public void TapAfterFiveSecondsWinsFromTheMenu()
	{
		host.Run("click rectOriginal");
		host.Run("wait 5.05");
		host.Run("click Mice2_TouchDown");
		// Truncated milliseconds past 5 s: Timer_value 5.3 gives 300.
		int ms = (int)((g.Timer_value - 5) * 1000);
		host.Run("wait 5");
		Assert.Contains("stars won: 5", host.Show());
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game4"));
		Assert.Equal(ms, PlayerPrefs.GetFloat("score_prefs_game4"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 4:5 ", host.Show());
		Assert.DoesNotContain(Debug.HostMessages, m => m.Contains("Exception"));
	}

	[Fact]
	public void TheMouseIsOffBeforeTheStartAndATapBeforeFiveSecondsFails()
	{
		host.Run("click Mice2_TouchDown");
		// Before rectOriginal, a tap neither readies the round nor shows the failure.
		Assert.False(g.onceReady || g.Lvl_failed.GetComponent<Renderer>().enabled);
		host.Run("click rectOriginal");
		host.Run("wait 1");
		host.Run("click Mice2_TouchDown");
		AssertFailed();
	}

	[Fact]
	public void NoTapBySevenSecondsFailsAndReplayStartsAfresh()
	{
		Vector3 start = g.mice_jumping.position;
		host.Run("click rectOriginal");
		host.Run("wait 7.1");
		// The clock stops at 7.000 even though 7.1 s have passed.
		Assert.Contains("_Timer=7.000", host.Show());
		AssertFailed();
		host.Run("click Replay_TouchDown");
		// Replay returns the mouse to the position recorded before the round started.
		Assert.Equal(start, g.mice_jumping.position);
		Assert.Contains("_Timer=0.000", host.Show());
		Assert.DoesNotContain("Level failed", host.Show());
	}
}

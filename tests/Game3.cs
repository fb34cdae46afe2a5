/*
 * Tests for game 3 tap two mice in a set order: five taps on mouse one, then five on mouse two. A
 * tap out of that order fails the round, turns the counter red and freezes the timer until Replay.
 * Tap clicks the named object the given number of times.
 */
using UnityEngine;
using Xunit;

public class Game3Tests
{
	AllRefrence r;
	Host host;
	Game3_Script g;

	public Game3Tests()
	{
		host = Play.Open(3, out r);
		g = r.ScriptOfGame3;
		host.Run("click rectOriginal");
	}

	void Tap(int mouse, int times) { for (int i = 0; i < times; i++) host.Run("click Game3_Mice" + mouse); }

	[Fact]
	public void FiveTapsOnMouseOneThenFiveOnMouseTwoWinFromTheMenu()
	{
		// After five taps on mouse one and four on mouse two, the second counter shows 4. The
		// tenth tap then disables both mice.
		Tap(1, 5); Tap(2, 4);
		Assert.Contains("Counter_OnHead_Mice2=4", host.Show());
		Tap(2, 1);
		Assert.False(g.mice1.enabled || g.mice2.enabled);
		host.Run("wait 5");
		Assert.Contains("stars won: 5", host.Show());
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game3"));
		// The saved score is the timer in milliseconds, truncated to an int.
		Assert.Equal((int)(g.Timer_value * 1000), PlayerPrefs.GetFloat("score_prefs_game3"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 3:5 ", host.Show());
		Assert.DoesNotContain(Debug.HostMessages, m => m.Contains("Exception"));
	}

	[Theory]
	[InlineData(0, 1)] // mouse two before mouse one is done
	[InlineData(6, 0)] // a sixth tap on mouse one
	public void AWrongTapFailsAndStopsTheClockTillReplay(int first, int second)
	{
		// Either case makes the round fail. Mouse one is disabled, its counter turns red and the
		// timer stops, so it is unchanged one second later.
		Tap(1, first); Tap(2, second);
		Assert.Contains("Lvl_failed_textmesh=Level failed", host.Show());
		Assert.Equal(Color.red, g.Counter_OnHead_Mice1.color);
		Assert.False(g.mice1.enabled);
		float t = g.Timer_value;
		host.Run("wait 1");
		Assert.Equal(t, g.Timer_value);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game3"));
		// Replay enables both mice again, sets the counter colour back to black and hides the
		// failed text.
		host.Run("click Replay_TouchDown");
		Assert.True(g.mice1.enabled && g.mice2.enabled);
		Assert.Equal(Color.black, g.Counter_OnHead_Mice1.color);
		Assert.DoesNotContain("Level failed", host.Show());
	}

	[Fact]
	public void ResetMainBtnReplaysAndASlowerRoundKeepsTheBest()
	{
		Tap(1, 5); Tap(2, 5);
		host.Run("wait 5");
		host.Run("click ResetMainBtn");
		Assert.Contains("(Game 3)", host.Show());
		host.Run("click rectOriginal");
		// Waiting 11 s before tapping makes the round slow enough for one star. The best, 5, stays
		// saved.
		host.Run("wait 11");
		Tap(1, 5); Tap(2, 5);
		host.Run("wait 5");
		string shown = host.Show();
		Assert.Contains("stars won: 1", shown);
		Assert.Contains("best stars: 5", shown);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game3"));
	}

	[Fact]
	public void TapsBeforeTheStartTapCountNothing()
	{
		// After Replay there is no rectOriginal press, so neither counter moves and nothing fails
		// or is saved.
		host.Run("click Replay_TouchDown");
		Tap(1, 5); Tap(2, 5);
		host.Run("wait 1");
		Assert.Equal(0, g.count_mice1 + g.count_mice2);
		Assert.DoesNotContain("Level failed", host.Show());
		Assert.False(PlayerPrefs.HasKey("star_prefs_game3"));
	}
}

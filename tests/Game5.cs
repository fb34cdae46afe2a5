/*
 * Tests game 5, where seven drawn digits, held in random_number_int_array, are entered on the
 * Numbr_ buttons and global_dialpad counts the correct presses. The constructor's rectOriginal
 * click starts the round. The tests check a win, that a wrong digit is ignored, that the round
 * fails at 10 s, and that presses before the start are ignored.
 */
using UnityEngine;
using Xunit;

public class Game5Tests
{
	AllRefrence r;
	Host host;
	Game5_script g;

	public Game5Tests()
	{
		host = Play.Open(5, out r);
		g = r.ScriptOfGame5;
		host.Run("click rectOriginal");
	}

	/// <summary>
	/// Each digit has its own button, named Numbr_&lt;digit&gt;_TouchDown.
	/// </summary>
	void Press(int digit) { host.Run("click Numbr_" + digit + "_TouchDown"); }

	/// <summary>
	/// Presses the drawn digits in order, so all seven are correct.
	/// </summary>
	void EnterAll() { for (int a = 0; a < 7; a++) Press(g.random_number_int_array[a]); }

	[Fact]
	public void EnteringTheSevenDrawnDigitsWinsFromTheMenu()
	{
		Assert.Contains("random_number_textmesh_array[6]=" + g.random_number_int_array[6], host.Show());
		EnterAll();
		host.Run("wait 5");
		Assert.Contains("stars won: 5", host.Show());
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game5"));
		// The score is the clock in truncated milliseconds: 2.3456 s gives 2345.
		Assert.Equal((int)(g.Timer_value * 1000), PlayerPrefs.GetFloat("score_prefs_game5"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 5:5 ", host.Show());
		Assert.DoesNotContain(Debug.HostMessages, m => m.Contains("Exception"));
	}

	[Fact]
	public void AWrongDigitIsIgnoredARightOneTurnsGreen()
	{
		// (d + 1) % 10 always differs from d, and 9 wraps to 0.
		Press((g.random_number_int_array[0] + 1) % 10);
		Assert.Equal(0, g.global_dialpad);
		// The wrong press leaves the first digit red, while the right press below turns it dark
		// green.
		Assert.Equal(Color.red, g.random_number_textmesh_array[0].color);
		Press(g.random_number_int_array[0]);
		Assert.Equal(1, g.global_dialpad);
		Assert.Equal(new Color(0f, 0.6f, 0f), g.random_number_textmesh_array[0].color);
	}

	[Fact]
	public void TenSecondsFailAndBlockTheDialpadMenuLeavesAFreshRound()
	{
		host.Run("wait 10.1");
		Assert.Contains("_Timer=10.000", host.Show());
		Assert.Contains("Lvl_failed_textmesh=Level failed", host.Show());
		// After the failure, even the correct first digit is not counted.
		Press(g.random_number_int_array[0]);
		Assert.Equal(0, g.global_dialpad);
		host.Run("wait 1");
		Assert.False(PlayerPrefs.HasKey("star_prefs_game5"));
		host.Run("click Menu_TouchDown");
		Assert.Contains("(Menu)", host.Show());
		// Reopening level 5 from the menu shows "?" placeholders and no failed text.
		host.Run("click 5");
		string shown = host.Show();
		Assert.Contains("random_number_textmesh_array[0]=?", shown);
		Assert.DoesNotContain("Level failed", shown);
	}

	[Fact]
	public void PressesBeforeTheStartTapCountNothing()
	{
		// After Replay the round waits for its start tap again, so the seven presses that follow
		// count nothing.
		host.Run("click Replay_TouchDown");
		for (int a = 0; a < 7; a++) Press(0);
		host.Run("wait 1");
		Assert.Equal(0, g.global_dialpad);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game5"));
	}
}

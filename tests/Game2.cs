/*
 * Tests for game 2 tap the three mice by their object names through Host commands and check the
 * Score screen, the saved prefs and the Menu. The constructor makes no start press, so each test
 * chooses whether to tap rectOriginal first. Tap sends the same click the given number of times.
 */
using UnityEngine;
using Xunit;

public class Game2Tests
{
	AllRefrence r;
	Host host;

	public Game2Tests()
	{
		host = Play.Open(2, out r);
	}

	void Tap(int mouse, int times) { for (int i = 0; i < times; i++) host.Run("click Mice" + mouse + "_game2"); }

	[Fact]
	public void ThreeTapsOnEachMouseWinTheRoundFromTheMenu()
	{
		host.Run("click rectOriginal");
		Tap(1, 2);
		Assert.Contains("Counter_OnHead_Mice1=2", host.Show());
		// The third tap on a mouse hides it; two taps only show 2 on its head counter.
		Tap(1, 1);
		Assert.False(r.ScriptOfGame2.Mice1.activeSelf);
		Tap(2, 3); Tap(3, 3);
		host.Run("wait 5");
		Assert.Contains("stars won: 5", host.Show());
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game2"));
		// The saved score is the timer value in milliseconds, truncated to an int and compared as
		// a float.
		Assert.Equal((int)(r.ScriptOfGame2.Timer_value * 1000), PlayerPrefs.GetFloat("score_prefs_game2"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 2:5 ", host.Show());
		Assert.DoesNotContain(Debug.HostMessages, m => m.Contains("Exception"));
	}

	[Fact]
	public void HelpPausesTheClockCloseResumesItAndEscapeLeavesAFreshRound()
	{
		host.Run("click rectOriginal");
		host.Run("click Help_TouchDown");
		// While the help board is open the timer value must not move. After Close it must run
		// again, gaining more than 0.9 s in one second.
		float t = r.ScriptOfGame2.Timer_value;
		host.Run("wait 3");
		Assert.Equal(t, r.ScriptOfGame2.Timer_value);
		host.Run("click Close");
		host.Run("wait 1");
		Assert.True(r.ScriptOfGame2.Timer_value > t + 0.9f);
		Tap(1, 3);
		host.Run("key Escape");
		Assert.Contains("(Menu)", host.Show());
		// Reopening game 2 from the Menu must give a fresh round: Mice1 shown and the timer at
		// 0.000.
		host.Run("click 2");
		Assert.True(r.ScriptOfGame2.Mice1.activeSelf);
		Assert.Contains("_Timer=0.000", host.Show());
	}

	[Fact]
	public void TapsBeforeTheStartTapCountNothing()
	{
		// There was no rectOriginal press, so none of these taps count and no star key is saved.
		Tap(1, 3); Tap(2, 3); Tap(3, 3);
		host.Run("wait 1");
		Assert.True(r.ScriptOfGame2.Mice1.activeSelf);
		Assert.Contains("Counter_OnHead_Mice1=0", host.Show());
		Assert.False(PlayerPrefs.HasKey("star_prefs_game2"));
	}
}

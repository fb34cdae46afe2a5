/*
 * Plays game 12, where a word names a colour and the mouse is shown in one. Once the word names
 * the mouse's own colour, the timer starts and a tap scores the reaction time. A tap before the
 * match fails with the timer at 0. No tap within a second of the match fails with the timer
 * stopped at 1.000 and turned red. Tests reach the match by waiting, force a mismatch by
 * replaying, or set the script's fields directly.
 */
using UnityEngine;
using Xunit;

public class Game12Tests
{
	AllRefrence r;
	Host host;
	Game12_script g;

	public Game12Tests()
	{
		host = Play.Open(12, out r);
		g = r.ScriptOfGame12;
		host.Run("click rectOriginal");
	}

	/// <summary>Waits until the word names the mouse's colour (the timer starts then).</summary>
	void WaitForMatch()
	{
		// At most 3000 steps of 0.02 s, a minute of game time, before the assert reports that no
		// match came.
		for (int i = 0; i < 3000 && !g.button_pressed_after_time; i++) host.Run("wait 0.02");
		Assert.True(g.button_pressed_after_time);
		// The word's text and the mouse texture's name must both equal the colour name at
		// color_code.
		Assert.Equal(g.Color_names_string[g.color_code], g._Color_text.text);
		Assert.Equal(g.Color_names_string[g.color_code], g.Mouse_color_mat.mainTexture.name);
	}

	[Fact]
	public void ATapAfterTheMatchScoresTheReactionTime()
	{
		WaitForMatch();
		host.Run("click Mouse_color_TouchDown");
		// Truncated to whole milliseconds, the form the saved score must match.
		float ms = (int)(g.Timer_value * 1000);
		host.Run("wait 5");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game12"));
		Assert.Equal(ms, PlayerPrefs.GetFloat("score_prefs_game12"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 12:5 ", host.Show());
	}

	[Fact]
	public void ATapBeforeTheMatchFails()
	{
		// Replays and restarts, at most 3000 times, until the word no longer names the mouse's
		// colour, so the tap below comes before any match.
		for (int i = 0; i < 3000 && g.color_code == g.name_code; i++) { host.Run("click Replay_TouchDown"); host.Run("click rectOriginal"); }
		host.Run("click Mouse_color_TouchDown");
		host.Run("wait 3");
		Assert.Contains("lvl_failed=Level failed", host.Show());
		Assert.Equal(0f, g.Timer_value);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game12"));
	}

	[Fact]
	public void NoTapWithinASecondOfTheMatchFails()
	{
		WaitForMatch();
		host.Run("wait 1.1");
		Assert.Contains("_Timer=1.000", host.Show());
		Assert.Equal(Color.red, g._Timer.color);
		Assert.Contains("lvl_failed=Level failed", host.Show());
		// A tap after the failure does not score, so the game stays open and nothing is saved.
		host.Run("click Mouse_color_TouchDown");
		host.Run("wait 1");
		Assert.Contains("(Game 12)", host.Show());
		Assert.False(PlayerPrefs.HasKey("star_prefs_game12"));
		host.Run("click Replay_TouchDown");
		Assert.Contains("_Color_text=?", host.Show());
		// Replay hides the word again and turns the timer back to black.
		Assert.Equal(Color.black, g._Timer.color);
	}

	[Fact]
	public void AMissOrAMatchWhileTheHintBoardMovesLeavesItsButtonsWorking()
	{
		host.Run("click Replay_TouchDown");
		host.Run("click Help_TouchDown");
		host.Run("click Mouse_color_TouchDown");   // a miss while the board opens
		host.Run("wait 0.6");
		// Input is back once the board has finished opening, despite the miss while it moved.
		Assert.False(g.InputDisable);
		host.Run("click Close");
		g.name_code = g.color_code;   // the word names the mouse's colour while the board closes
		g.equal_checker = true;
		host.Run("wait 0.6");
		Assert.False(g.InputDisable);
		host.Run("click Replay_TouchDown");
		Assert.Contains("_Color_text=?", host.Show());
	}
}

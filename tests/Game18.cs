/*
 * Tests for game 18 count the mice in RatSet that are active and press the number button that
 * matches. Answer presses either that count or a wrong one, then waits 0.12 s for the next set to
 * appear. The win test keeps answering until the game script is disabled or ScoreChild becomes
 * active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Game18Tests
{
	AllRefrence r;
	Host host;
	MiniGame18 g;

	public Game18Tests()
	{
		host = Play.Open(18, out r);
		g = r.ScriptOfGame18;
		host.Run("click rectOriginal");
	}

	int Shown { get { return g.RatSet.Count(s => s.activeSelf); } }

	/// <summary>Counts the mice shown and presses that number, or the next one when <paramref name="wrong"/>; then waits for the next set.</summary>
	void Answer(bool wrong = false)
	{
		// The wrong answer Shown % 10 + 1 can never equal Shown. For example, 3 shown gives 4, 10
		// shown gives 1 and 0 shown gives 1.
		host.Run("click " + (wrong ? Shown % 10 + 1 : Shown));
		host.Run("wait 0.12");
	}

	[Fact]
	public void CountingRightForTenSecondsWinsFiveStars()
	{
		while (g.enabled && r.ScoreChild.activeSelf == false) Answer();
		host.Run("wait 5");
		Assert.Contains("stars won: 5", host.Show());
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game18"));
		Assert.True(PlayerPrefs.GetFloat("score_prefs_game18") >= 10f);
		host.Run("click MenuMainBtn");
		Assert.Contains(" 18:5 ", host.Show());
	}

	[Fact]
	public void AWrongCountTakesOneOffButNeverBelowZero()
	{
		Answer(true);
		Assert.Equal("0", g.CorrectAnswer.text);
		// Starting from 0, three right answers bring the text to 3 and the wrong one takes it back
		// to 2. The first wrong answer above left the text at 0, not -1.
		Answer(); Answer(); Answer(); Answer(true);
		Assert.Equal("2", g.CorrectAnswer.text);
		host.Run("wait 10");
		Assert.Equal("10.000", g._Timer.text);
		host.Run("wait 5");
		Assert.Contains("stars won: 1", host.Show());
		// The saved score for this game is the final count of right answers, not a time in
		// milliseconds.
		Assert.Equal(2f, PlayerPrefs.GetFloat("score_prefs_game18"));
		host.Run("click ResetMainBtn"); host.Run("wait 0.1");
		Assert.True(g.enabled && Shown == 0 && g._Timer.text == "0.000");
		host.Run("click Menu_TouchDown");
		Assert.Contains("board: 3", host.Show());
	}

	[Fact]
	public void ANumberPressedBeforeTheReadyTapCountsNothing()
	{
		// The count is taken while the set is still shown. After Replay, pressing that number must
		// neither show a new set nor start the timer.
		int shown = Shown;
		host.Run("click Replay_TouchDown");
		host.Run("click " + shown); host.Run("wait 0.12");
		Assert.Equal(0, Shown);
		Assert.Equal("0.000", g._Timer.text);
		host.Run("click rectOriginal");
		Assert.Equal("0", g.CorrectAnswer.text);
	}

	[Fact]
	public void HelpPausesReplayResetsEscapeLeaves()
	{
		Games16to20.HelpReplayEscape(host, g._Timer, 3);
	}
}

/*
 * Tests game 8, where a sum is shown and judged True or False. Each right judgement adds one to
 * correct_ans_counter_inc_dec, and each wrong one takes one away without going below zero. After
 * 10 s the buttons are disabled and the count becomes the saved score.
 */
using UnityEngine;
using Xunit;

public class Game8Tests
{
	AllRefrence r;
	Host host;
	Game8_script g;

	public Game8Tests()
	{
		host = Play.Open(8, out r);
		g = r.ScriptOfGame8;
		Run("click rectOriginal");
	}

	void Run(params string[] lines) { foreach (string l in lines) host.Run(l); }

	/// <summary>Judges the shown sum, rightly or wrongly, then waits a little.</summary>
	void Answer(bool right)
	{
		// First checks that correct_ans_generated matches the shown numbers. It then clicks True
		// when the sum's truth equals right: a true sum with right false clicks False.
		Assert.Equal(g.random_number_1_int + g.random_number_2_int == g.random_ans_int, g.correct_ans_generated);
		host.Run("click " + (g.correct_ans_generated == right ? "True" : "False"));
		host.Run("wait 0.3");
	}

	[Fact]
	public void RightJudgementsForTenSecondsGiveFiveStars()
	{
		Assert.Contains("Number1=" + g.random_number_1_int, host.Show());
		int n = 0;
		// Each answer waits 0.3 s, and n counts how many answers fit before the clock reaches 9.5
		// s.
		for (; g.Timer_value < 9.5f; n++) Answer(true);
		Assert.Equal(n, g.correct_ans_counter_inc_dec);
		// The extra 0.55 s carries the clock past 10 s, where both buttons are disabled.
		host.Run("wait 0.55");
		Assert.Contains("_Timer=10.000", host.Show());
		Assert.False(g.True_button.enabled || g.False_button.enabled);
		host.Run("wait 5");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game8"));
		Assert.Equal(n, PlayerPrefs.GetFloat("score_prefs_game8"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 8:5 ", host.Show());
	}

	[Fact]
	public void ARightJudgementAddsOneAWrongOneTakesOneNotBelowZero()
	{
		Answer(false);
		// A wrong judgement at zero keeps the count at zero. Three right ones then give 3, and the
		// wrong one after them gives 2.
		Assert.Equal(0, g.correct_ans_counter_inc_dec);
		Answer(true); Answer(true); Answer(true);
		Answer(false);
		Assert.Equal(2, g.correct_ans_counter_inc_dec);
		Assert.Contains("Correct_ans=2", host.Show());
		// 15 s runs out the round, and the count of 2 earns one star.
		host.Run("wait 15");
		Assert.Contains("stars won: 1", host.Show());
		Assert.Equal(1, PlayerPrefs.GetInt("star_prefs_game8"));
		host.Run("click ResetMainBtn");
		Assert.Contains("Correct_ans=0", host.Show());
		// Reset enables the buttons again and clears onceReady, so the round waits for its start
		// tap.
		Assert.True(g.True_button.enabled && !g.onceReady);
	}

	[Fact]
	public void HelpPausesTheTenSecondsAndMenuLeavesTheRound()
	{
		Run("click Help_TouchDown", "wait 3", "click Close", "wait 0.6");
		// Help was open for 3 s, yet the clock shows only about the 0.6 s after Close, so the help
		// time was not counted.
		Assert.InRange(g.Timer_value, 0.6f, 0.7f);
		host.Run("click Menu_TouchDown");
		Assert.Contains("(Menu)", host.Show());
		Assert.Equal("?", g.Number1.text);
		// Leaving for the menu restores the "?" placeholder and sets the timer to zero.
		Assert.Equal(0f, g.Timer_value);
	}

	[Fact]
	public void JudgementsBeforeTheStartTapCountNothing()
	{
		host.Run("click Replay_TouchDown");
		Run("click False", "click False", "click True");
		Assert.Equal(0, g.correct_ans_counter_inc_dec);
		Assert.Equal("?", g.Number1.text);
	}
}

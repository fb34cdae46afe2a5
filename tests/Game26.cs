/*
 * Tests for game 26 pick a colour button and then tap a rat. Stack holds each rat's right colour
 * as an index into Colours. The right colour paints the rat with its RatImg texture; a wrong one
 * fails the round at once.
 */
using UnityEngine;
using Xunit;

public class Game26Tests : MiniGameTests
{
	MiniGame26 g;
	static readonly string[] Colours = { "pink", "blue", "yellow", "green", "cyan" };

	public Game26Tests() : base(26) { g = r.ScriptOfGame26; }

	[Theory]
	[InlineData(0f, 5)]
	[InlineData(16f, 3)]
	public void EachRatInItsHintedColourWins(float wait, int stars)
	{
		host.Run("wait " + wait);
		Run("click " + g.HintOnRat1.text.ToLowerInvariant() + "_TouchDown", "click Rat1_TouchDown");
		Run("click " + g.HintOnRat2.text.ToLowerInvariant() + "_TouchDown", "click Rat2_TouchDown");
		Assert.Equal(g.RatImg[g.Stack[1]], g.Rat2.GetComponent<Renderer>().material.mainTexture);
		// The saved score for this game is compared without truncating the milliseconds.
		AssertWon(stars, false);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void ARatTappedInAnotherColourFailsAtOnce(int rat)
	{
		// Tapping a rat before any colour has been chosen must not fail the round.
		host.Run("click Rat" + rat + "_TouchDown");
		Assert.DoesNotContain("=Level failed", host.Show());
		int right = g.Stack[rat - 1];
		// right % 4 + 1 always gives a different colour. The index 0 maps to 1, 1 to 2, 2 to 3, 3
		// to 4 and 4 to 1.
		Run("click " + Colours[right % 4 + 1] + "_TouchDown", "click Rat" + rat + "_TouchDown");
		Assert.Contains("=Level failed", host.Show());
		float t = Timer;
		// Once the round has failed, even the right colour must leave the timer stopped and the
		// rat in its original texture.
		Run("click " + Colours[right] + "_TouchDown", "click Rat" + rat + "_TouchDown", "wait 2");
		Assert.Equal(t, Timer);
		Assert.Equal(g.RatOriginalImg, (rat == 1 ? g.Rat1 : g.Rat2).GetComponent<Renderer>().material.mainTexture);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game26"));
	}

	[Fact]
	public void APinkRatTappedBeforeTheReadyTapNeitherCountsNorFails()
	{
		Run("click Replay_TouchDown", "click pink_TouchDown", "click Rat1_TouchDown");
		Assert.DoesNotContain("=Level failed", host.Show());
		Assert.Equal(g.RatOriginalImg, g.Rat1.GetComponent<Renderer>().material.mainTexture);
	}

	[Fact]
	public void FailsAtFiftySeconds() { AssertFailsAt(50f); }

	[Fact]
	public void HelpReplayAndBack() { AssertHelpReplayAndBack(4); }
}

/*
 * Tests for game 22 drag the cheese blocks sideways out of a stack. Each block removed lets the
 * blocks above it and the Rat drop by one Step.
 */
using UnityEngine;
using Xunit;

public class Game22Tests : MiniGameTests
{
	MiniGame22 g;
	/// <summary>
	/// Step is the y distance that the blocks above and the Rat fall when one block leaves. Four
	/// removals lower the Rat by 4 * Step.
	/// </summary>
	const float Step = 0.689156f;

	public Game22Tests() : base(22) { g = r.ScriptOfGame22; }

	/// <summary>
	/// The drop point is the world x 630 plus localX, at y 2. The tests use a local x of ±4 to
	/// remove a block and 2.9 for a release that does not count.
	/// </summary>
	string Drag(int cheese, float localX) { return "drag Cheese" + cheese + " " + (630f + localX) + " 2"; }

	[Theory]
	[InlineData(0f, 5)]
	[InlineData(16f, 3)]
	public void SlidingAllFiveBlocksOutLowersTheRatHome(float wait, int stars)
	{
		host.Run("wait " + wait);
		// Blocks are slid out from Cheese5 down to Cheese1, all to the right.
		for (int k = 5; k >= 1; k--) host.Run(Drag(k, 4f));
		AssertWon(stars);
	}

	[Fact]
	public void OnlyAReleasePastThreeRemovesABlockAndDropsThoseAbove()
	{
		Vector3 rat = g.Rat.localPosition, top = g.Cheese[0].localPosition, below = g.Cheese[3].localPosition;
		// A release at local 2.9 is not past 3. The block returns to the x of the stack and the
		// Rat stays where it was.
		host.Run(Drag(3, 2.9f));
		Assert.Equal(top.x, g.Cheese[2].localPosition.x);
		Assert.Equal(rat, g.Rat.localPosition);
		Run(Drag(3, -4f), "wait 0.6");
		Assert.Equal(g.TargetLeft.localPosition, g.Cheese[2].localPosition);
		Assert.Equal(top.y - Step, g.Cheese[0].localPosition.y, 4);
		Assert.Equal(below, g.Cheese[3].localPosition);
		Assert.Equal(rat.y - Step, g.Rat.localPosition.y, 4);
		// Together with block 3 this makes four removals. Block 5 stays in place, so the round is
		// still running.
		Run(Drag(1, 4f), Drag(2, 4f), Drag(4, 4f), "wait 1");
		Assert.Equal(rat.y - 4 * Step, g.Rat.localPosition.y, 4);
		Assert.Contains("(Game 22)", host.Show());
	}

	[Fact]
	public void NoBlockSlidesOutBeforeTheReadyTap()
	{
		Vector3 rat = g.Rat.localPosition;
		Run("click Replay_TouchDown", "wait 0.2", Drag(5, 4f), "wait 0.6");
		Assert.Equal(rat, g.Rat.localPosition);
		Assert.Equal(g.oldposCheese[4], g.Cheese[4].localPosition);
	}

	[Fact]
	public void FailsAtFiftySeconds() { AssertFailsAt(50f); }

	[Fact]
	public void HelpReplayAndBack() { AssertHelpReplayAndBack(3); }
}

/*
 * Tests for game 24 drag the Soap across three dirt patches and read each patch's material alpha
 * to see how much has been wiped.
 */
using UnityEngine;
using Xunit;

public class Game24Tests : MiniGameTests
{
	MiniGame24 g;

	public Game24Tests() : base(24) { g = r.ScriptOfGame24; }

	float Alpha(int i) { return g.dirt[i].GetComponent<Renderer>().material.color.a; }

	string Scrub(float x) { return "drag Soap_TouchDown " + x + " 2.5"; }

	[Theory]
	[InlineData(0f, 5)]
	[InlineData(16f, 3)]
	public void ScrubbingTheThreePatchesCleanWins(float wait, int stars)
	{
		host.Run("wait " + wait);
		foreach (float x in new[] { 685f, 690f, 695f })
			for (int k = 0; k < 5; k++) host.Run(Scrub(x - 0.5f + k % 2));
		AssertWon(stars);
	}

	[Fact]
	public void EachMovingFrameOverAPatchWipesSomeOfIt()
	{
		host.Run(Scrub(685f));
		float a = Alpha(0);
		Assert.InRange(a, 0.5f, 0.99f);
		// A click without movement must leave the alpha unchanged.
		host.Run("click Soap_TouchDown");
		Assert.Equal(a, Alpha(0));
		for (int k = 0; k < 4; k++)
		{
			host.Run(Scrub(684.5f + k % 2));
			// Each moving scrub is expected to take 10 × 0.03 = 0.3 off the alpha. The patch
			// counts as deactivated once the alpha falls below 0.002.
			a -= 10 * 0.03f;
			Assert.Equal(a, Alpha(0), 3);
			Assert.Equal(a < 0.002f, g.deactive[0]);
		}
		Assert.Equal(1f, Alpha(1));
		Assert.Contains("(Game 24)", host.Show());
	}

	[Fact]
	public void FailsAtFiftySeconds() { AssertFailsAt(50f); }

	[Fact]
	public void HelpReplayAndBack() { AssertHelpReplayAndBack(3); }
}

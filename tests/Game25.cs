/*
 * Tests for game 25 click the wood logs in turn, with a 0.15 s wait after each hop. Each log's
 * counter rises by one for each hop onto it from another log.
 */
using Xunit;

public class Game25Tests : MiniGameTests
{
	MiniGame25 g;

	public Game25Tests() : base(25) { g = r.ScriptOfGame25; }

	void Hop(params int[] logs) { foreach (int w in logs) Run("click Wood" + w + "_TouchDown", "wait 0.15"); }

	[Theory]
	[InlineData(0f, 5)]
	[InlineData(16f, 3)]
	public void ThreeHopsOntoEachLogWin(float wait, int stars)
	{
		host.Run("wait " + wait);
		// The order 2, 3, 1 repeated three times gives every log three hops, and no hop lands on
		// the log the Rat already stands on.
		Hop(2, 3, 1, 2, 3, 1, 2, 3, 1);
		AssertWon(stars);
	}

	[Fact]
	public void TheRatsOwnLogIsIgnoredAndCountersStopAtThree()
	{
		Hop(1);
		Assert.Equal(0, g.count_Wood1);
		// The second hop onto log 2 is ignored, because the Rat is already on it and has moved to
		// x 0.
		Hop(2, 2);
		Assert.Equal(1, g.count_Wood2);
		Assert.Equal(0f, g.Rat.localPosition.x);
		// Alternating between logs 1 and 2 raises both counters to 3, where they stop. The last
		// hop leaves the Rat on log 1 at x 3.
		Hop(1, 2, 1, 2, 1, 2, 1);
		Assert.Equal(new[] { 3, 3, 0 }, new[] { g.count_Wood1, g.count_Wood2, g.count_Wood3 });
		Assert.Equal(3f, g.Rat.localPosition.x);
		Assert.Contains("CounterTexWood1=3", host.Show());
		Assert.Contains("(Game 25)", host.Show());
	}

	[Fact]
	public void NoHopCountsBeforeTheReadyTap()
	{
		Run("click Replay_TouchDown");
		Hop(2, 3);
		Assert.Equal(new[] { 0, 0, 3f }, new[] { g.count_Wood2, g.count_Wood3, g.Rat.localPosition.x });
	}

	[Fact]
	public void FailsAtFiftySeconds() { AssertFailsAt(50f); }

	[Fact]
	public void HelpReplayAndBack() { AssertHelpReplayAndBack(4); }
}

/*
 * Tests for game 23 turn the hint text into a lower-case click command on the fruit it names.
 * Seven such taps win the round, a fruit that is not hinted is ignored, and after Replay nothing
 * counts before the ready tap.
 */
using System.Linq;
using Xunit;

public class Game23Tests : MiniGameTests
{
	MiniGame23 g;

	public Game23Tests() : base(23) { g = r.ScriptOfGame23; }

	string Hinted { get { return "click " + g.Hint.text.ToLowerInvariant(); } }

	[Theory]
	[InlineData(0f, 5)]
	[InlineData(16f, 3)]
	public void TappingTheSevenHintedFruitsWins(float wait, int stars)
	{
		host.Run("wait " + wait);
		for (int i = 0; i < 7; i++) host.Run(Hinted);
		AssertWon(stars);
	}

	[Fact]
	public void OnlyTheHintedFruitIsEatenAndEachIsHintedOnce()
	{
		// Whichever fruit is hinted first, "other" is a different fruit: kiwi if the first is not
		// kiwi, otherwise plum.
		string first = g.Hint.text.ToLowerInvariant(), other = first == "kiwi" ? "plum" : "kiwi";
		host.Run("click " + other);
		Assert.Equal(0, F<int>("GameCounter"));
		Assert.True(Scene.Button(g, other).activeSelf);
		for (int i = 0; i < 6; i++) host.Run(Hinted);
		Assert.Equal(6, F<int>("GameCounter"));
		Assert.False(Scene.Button(g, first).activeSelf);
		// Stack must hold each value from 1 to 7 exactly once, in any order.
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, g.Stack.OrderBy(v => v));
		Assert.Contains("(Game 23)", host.Show());
	}

	[Fact]
	public void AfterReplayTheLastHintedFruitWaitsForTheReadyTap()
	{
		string first = g.Hint.text.ToLowerInvariant();
		Run("click Replay_TouchDown", "click " + first);
		Assert.Equal(0, F<int>("GameCounter"));
		Assert.True(Scene.Button(g, first).activeSelf);
	}

	[Fact]
	public void FailsAtFiftySeconds() { AssertFailsAt(50f); }

	[Fact]
	public void HelpReplayAndBack() { AssertHelpReplayAndBack(3); }
}

/*
 * Tests mini game 30, where Rat1 and Rat2 are dragged in turn and g.counter counts the drops.
 * xUnit builds a new instance for each test, so every test starts from its own freshly opened
 * game. The tests check three things: ten alternating drops win and the menu then shows " 30:5 ",
 * Rat2 counts only after Rat1 has dropped, and after 50 seconds further drops no longer count.
 */
using UnityEngine;
using Xunit;

public class Game30Tests
{
	AllRefrence r;
	Host host;
	MiniGame30 g;

	public Game30Tests()
	{
		host = Games27to32.Open(30, out r);
		g = r.ScriptOfGame30;
	}

	/// <summary>Rat1 dragged left into its window, then Rat2 right into its own, each slid into the water.</summary>
	void Drops(int pairs)
	{
		// One pair is two drags with a 0.5 s wait after each, so Drops(5) makes ten drops.
		for (int i = 0; i < pairs; i++) { host.Run("drag Rat1 903.8 1"); host.Run("wait 0.5"); host.Run("drag Rat2 896 1"); host.Run("wait 0.5"); }
	}

	[Fact]
	public void TenDropsTakingTurnsWin()
	{
		Drops(5);
		Assert.Equal(10, g.counter);
		Games27to32.Won(host, 30, 5);
		host.Run("click ResetMainBtn");
		Assert.Contains("(Game 30)", host.Show());
		Assert.Equal(0, g.counter);
		host.Run("key Escape");
		Assert.Contains(" 30:5 ", host.Show());
	}

	[Fact]
	public void Rat2CountsOnlyAfterRat1HasDropped()
	{
		Assert.False(g.Rat2.activeSelf);
		host.Run("drag Rat1 903.8 1");
		// Rat2 is dragged with no wait after Rat1, so the single count checked below comes from
		// Rat1's drop alone.
		host.Run("drag Rat2 896 1");
		host.Run("wait 1");
		Assert.Equal(1, g.counter);
		Assert.True(g.Rat2.activeSelf && g.Rat2.transform.position.y > 0f);
		// Once Rat1 has dropped, DropQuad is hidden and Rat1's local x is 4.5.
		Assert.True(g.DropQuad.activeSelf == false && g.Rat1.transform.localPosition.x == 4.5f);
		host.Run("drag Rat2 896 1");
		host.Run("wait 1");
		Assert.Equal(2, g.counter);
	}

	[Fact]
	public void AtFiftySecondsTheRoundFails()
	{
		Drops(2);
		host.Run("wait 50");
		// These three pairs come after the 50 s wait, so counter stays at the 4 reached by
		// Drops(2).
		Drops(3);
		Games27to32.Failed(host, 30, g);
		Assert.Equal(4, g.counter);
	}
}

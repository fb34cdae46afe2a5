/*
 * Tests mini game 32, where the Rat is dragged onto g.Targets[g.op] and GameCounter counts the
 * kisses. Six kisses win. A drop counts only at the drawn target, within 2 units of it, and only
 * before the 50 s failure.
 */
using UnityEngine;
using Xunit;

public class Game32Tests
{
	AllRefrence r;
	Host host;
	MiniGame32 g;

	public Game32Tests()
	{
		host = Games27to32.Open(32, out r);
		g = r.ScriptOfGame32;
		host.Run("wait 0.3");
	}

	[Fact]
	public void SixKissesWin()
	{
		// g.op is read again before each of the six drags.
		for (int i = 0; i < 6; i++) Games27to32.Drag(host, "Rat", g.Targets[g.op].position);
		Assert.Equal(6, g.GameCounter);
		Games27to32.Won(host, 32, 5);
		host.Run("click ResetMainBtn");
		Assert.Contains("(Game 32)", host.Show());
		Assert.Equal(0, g.GameCounter);
		host.Run("key Escape");
		Assert.Contains(" 32:5\n", host.Show());
	}

	[Theory]
	[InlineData(2.1f, 0)]
	[InlineData(1.9f, 1)]
	public void OnlyTheDrawnKisserWithinTwoCounts(float off, int kisses)
	{
		int op = g.op;
		Vector3 t = g.Targets[op].position;
		// (op + 3) % 6 is another target, for example op 1 gives 4, and a drop there counts
		// nothing.
		Games27to32.Drag(host, "Rat", g.Targets[(op + 3) % 6].position);
		Assert.Equal(0, g.GameCounter);
		// The offset points one way for op 0 to 2 and the other way for op 3 to 5. At 1.9 the kiss
		// counts and at 2.1 it does not.
		Games27to32.Drag(host, "Rat", t + new Vector3(op < 3 ? off : -off, 0f, 0f));
		Assert.Equal(kisses, g.GameCounter);
		// RatGreen[op] stays active only when no kiss was counted.
		Assert.Equal(kisses == 0, g.RatGreen[op].activeSelf);
	}

	[Fact]
	public void AtFiftySecondsTheRoundFailsAndTheRatStays()
	{
		host.Run("wait 50");
		// The Rat's position is recorded after the failure, and the drag that follows must not
		// move it.
		Vector3 p = g.Rat.transform.position;
		Games27to32.Drag(host, "Rat", g.Targets[g.op].position);
		Games27to32.Failed(host, 32, g);
		Assert.Equal(p, g.Rat.transform.position);
	}
}

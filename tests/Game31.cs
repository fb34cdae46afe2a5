/*
 * Tests mini game 31, where hearts drawn from ObjectPool2 are tapped and pool.counter counts the
 * hits. The round is won at twenty hits and fails after 50 seconds, which also deactivates every
 * pooled heart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Game31Tests
{
	AllRefrence r;
	Host host;
	ObjectPool2 pool;

	public Game31Tests()
	{
		host = Games27to32.Open(31, out r);
		pool = r.ScriptOfGame31.poolingScript;
	}

	/// <summary>Taps hearts seen through the pool camera (below the view's top row of buttons) until <paramref name="count"/>.</summary>
	void TapHearts(int count)
	{
		// The loop is capped at 600 passes, so it ends even if no heart appears. Each pass either
		// clicks the first active pooled object inside the fixed x and y window or waits 0.1 s.
		for (int i = 0; i < 600 && pool.counter < count; i++)
		{
			GameObject h = pool.Ary.FirstOrDefault(a => a && a.activeInHierarchy && a.transform.position.y > 10000.5f
				&& a.transform.position.y < 10008f && Mathf.Abs(a.transform.position.x - 10000f) < 7f);
			host.Run(h ? "click " + h.name : "wait 0.1");
		}
	}

	[Fact]
	public void TwentyHeartsWin()
	{
		TapHearts(20);
		Games27to32.Won(host, 31, 5);
		host.Run("click MenuMainBtn");
		Assert.Contains(" 31:5 ", host.Show());
		Assert.False(r.ScriptOfGame31.parentpool.activeSelf);
	}

	[Fact]
	public void TheClockStartsTwoSecondsAfterTheTapAndARatIsNoHeart()
	{
		host.Run("wait 1.9");
		// The clock text still reads "0.000" at 1.9 s and has moved by 2.1 s.
		Assert.Equal("0.000", r.ScriptOfGame31._Timer.text);
		host.Run("wait 0.2");
		Assert.NotEqual("0.000", r.ScriptOfGame31._Timer.text);
		host.Run("click Rat1");
		host.Run("click Rat2");
		// Clicks on Rat1 and Rat2 leave the heart counter at zero.
		Assert.Equal(0, pool.counter);
		TapHearts(1);
		// Exactly one pooled object is inactive, the heart that was just tapped.
		Assert.Equal(1, pool.Ary.Count(a => !a.activeSelf));
	}

	[Fact]
	public void AtFiftySecondsTheRoundFailsAndTheHeartsGo()
	{
		TapHearts(5);
		host.Run("wait 52");
		Games27to32.Failed(host, 31, r.ScriptOfGame31);
		Assert.DoesNotContain(pool.Ary, a => a.activeSelf);
	}
}

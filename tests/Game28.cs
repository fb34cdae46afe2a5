/*
 * Tests for game 28 pump two handles up and down at a fixed x. The Heart's scale grows with each
 * counted stroke, and the round fails at 60 s.
 */
using UnityEngine;
using Xunit;

public class Game28Tests
{
	AllRefrence r;
	Host host;
	MiniGame28 g;

	public Game28Tests()
	{
		host = Games27to32.Open(28, out r);
		g = r.ScriptOfGame28;
	}

	/// <summary>Up to <paramref name="top"/> and down to 1.2 (world y; the handles' x is fixed).</summary>
	void Strokes(string handle, int n, float top = 2.6f)
	{
		// One stroke is a drag up to top followed by a drag down to 1.2.
		for (int i = 0; i < n; i++) { host.Run("drag " + handle + " 810 " + top); host.Run("drag " + handle + " 810 1.2"); }
	}

	[Fact]
	public void ThirtyStrokesFillTheHeartAndWin()
	{
		Strokes("Handle1", 15);
		Strokes("Handle2", 15);
		// The Heart starts at scale 2 and grows 0.06 for each counted stroke, so 30 strokes give
		// 3.8.
		Assert.Equal(2f + 30 * 0.06f, g.Heart.localScale.x, 3);
		Games27to32.Won(host, 28, 5);
		host.Run("click ResetMainBtn");
		Assert.Contains("(Game 28)", host.Show());
		Assert.Equal(0, g.HeartCounter);
		host.Run("key Escape");
		Assert.Contains(" 28:5 ", host.Show());
	}

	[Theory]
	[InlineData("Handle1")]
	[InlineData("Handle2")]
	public void AStrokeCountsOnlyAfterTheHandleRoseTo245(string handle)
	{
		// Two strokes that reach only 2.3 leave the count at 1. One full stroke to 2.6 brings it
		// to 2, so the scale is 2 + 2 × 0.06 = 2.12.
		Strokes(handle, 2, 2.3f);
		Assert.Equal(1, g.HeartCounter);
		Strokes(handle, 1);
		Assert.Equal(2, g.HeartCounter);
		Assert.Equal(2.12f, g.Heart.localScale.x, 3);
		// A drag far above the handle's range is held at world y 2.8.
		host.Run("drag " + handle + " 810 6");
		Assert.Equal(2.8f, Scene.Obj(g, handle).transform.position.y, 3);
	}

	[Fact]
	public void AtSixtySecondsTheRoundFails()
	{
		Strokes("Handle1", 10);
		host.Run("wait 60");
		Strokes("Handle1", 25);
		// The count ends at 11, so the 25 strokes after the time limit add at most one.
		Assert.Equal(11, g.HeartCounter);
		Assert.True(g.Lvl_failed_textmesh.GetComponent<Renderer>().enabled);
		Assert.Equal("60.000", g._Timer.text);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game28"));
	}
}

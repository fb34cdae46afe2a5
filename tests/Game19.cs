/*
 * Tests for game 19 drag the Mouse onto the world position of each Cheese and wait for it to be
 * eaten. EatAll walks g.Cheese in order, giving each cheese 0.2 s. It also drags onto cheeses that
 * are already hidden, so it can finish a round that is partly done.
 */
using UnityEngine;
using Xunit;

public class Game19Tests
{
	AllRefrence r;
	Host host;
	Game19_script g;

	public Game19Tests()
	{
		host = Play.Open(19, out r);
		g = r.ScriptOfGame19;
		host.Run("click rectOriginal");
	}

	/// <summary>Drags the mouse onto each cheese in turn and lets it eat.</summary>
	void EatAll()
	{
		foreach (GameObject c in g.Cheese)
		{
			host.Run("drag Mouse " + c.transform.position.x + " " + c.transform.position.y);
			host.Run("wait 0.2");
		}
	}

	[Fact]
	public void EatingFiveCheesesQuicklyWinsFiveStars()
	{
		EatAll();
		host.Run("wait 5");
		Assert.Contains("stars won: 5", host.Show());
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game19"));
		Assert.InRange(PlayerPrefs.GetFloat("score_prefs_game19"), 1000f, 10000f);
		host.Run("click MenuMainBtn");
		Assert.Contains(" 19:5 ", host.Show());
	}

	[Fact]
	public void AStonePushesTheMouseAwayAndASlowRoundEarnsFewerStars()
	{
		// This drop point lies against Stone1. After one second the mouse must no longer overlap
		// the stone and must have been pushed past x 539.4.
		host.Run("drag Mouse 538.8 0.75");
		host.Run("wait 1");
		Assert.False(g.Mouse.GetComponent<Collider>().bounds.Intersects(g.Stone1.GetComponent<Collider>().bounds));
		Assert.True(g.Mouse.position.x > 539.4f);
		host.Run("drag Mouse " + g.Cheese[0].transform.position.x + " " + g.Cheese[0].transform.position.y);
		host.Run("wait 1");
		Assert.Equal(1, g.counter);
		Assert.False(g.Cheese[0].activeSelf);
		// The 15 s pause makes the round slow enough to earn three stars. EatAll then eats the
		// four cheeses that are left.
		host.Run("wait 15");
		EatAll();
		host.Run("wait 5");
		Assert.Contains("stars won: 3", host.Show());
		host.Run("click ResetMainBtn");
		// The reset shows the first cheese again and puts the mouse back at x 534.
		Assert.True(g.counter == 0 && g.Cheese[0].activeSelf && g.Mouse.position.x == 534f);
		host.Run("click Menu_TouchDown");
		Assert.Contains("board: 3", host.Show());
	}

	[Fact]
	public void HelpPausesReplayResetsEscapeLeaves()
	{
		Games16to20.HelpReplayEscape(host, g._Timer, 3);
	}
}

/*
 * Tests for game 29 swipe from the wheel to move the cycle until the camera leaves the game view
 * for the Score view. They then check the stars and the best result kept in prefs.
 */
using UnityEngine;
using Xunit;

public class Game29Tests
{
	AllRefrence r;
	Host host;

	public Game29Tests()
	{
		host = Games27to32.Open(29, out r);
	}

	/// <summary>Swipes from the wheel (at least 50 px, the cap), <paramref name="pause"/> s apart, until the Score view.</summary>
	void Ride(float pause)
	{
		// The loop stops once the camera x is no longer above 0, or after 80 swipes so a round
		// that never ends cannot run forever.
		for (int i = 0; i < 80 && Camera.main.transform.position.x > 0f; i++)
		{
			host.Run("drag wheel 840 -3.5");
			if (pause > 0f) host.Run("wait " + pause);
		}
	}

	[Fact]
	public void QuickSwipesRideTheCyclePastTheLineAndWin()
	{
		Ride(0f);
		Assert.True(r.ScriptOfGame29.cycle.localPosition.x > 34.8f);
		Games27to32.Won(host, 29, 5);
		host.Run("click MenuMainBtn");
		Assert.Contains(" 29:5 ", host.Show());
		// After going back to the Menu the camera must have no parent left.
		Assert.Null(Camera.main.transform.parent);
	}

	[Fact]
	public void ALateFirstSwipeAndSlowerSwipesEarnFewerStarsAndKeepTheBest()
	{
		Ride(0f);
		Games27to32.Won(host, 29, 5);
		host.Run("click ResetMainBtn");
		Assert.Equal(840f, Camera.main.transform.position.x, 3);
		Assert.Equal(0f, r.ScriptOfGame29.cycle.localPosition.x);
		host.Run("click rectOriginal");
		host.Run("wait 1");
		// A one-second delay before the first swipe and 0.3 s between swipes make the round slow
		// enough for two stars. The saved stars must stay at the earlier 5.
		Ride(0.3f);
		host.Run("wait 8");
		Assert.Contains("stars won: 2", host.Show());
		Assert.Contains("best stars: 5", host.Show());
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game29"));
	}
}

/*
 * Plays game 14, where the mouse falls by parachute and each tap on it slows the fall. The slowing
 * shows as a more negative shader_speed, which creeps back between taps. The mouse lands sooner
 * the more it is tapped, or at 18 seconds without taps, and the landing time is saved as the
 * score. TapUntilLanding taps while the mouse's collider is on, stopping after 1000 taps or at 18
 * seconds on the timer.
 */
using PRIDALIN;
using UnityEngine;
using Xunit;

public class Game14Tests
{
	AllRefrence r;
	Host host;
	Game14_script g;

	public Game14Tests()
	{
		host = Play.Open(14, out r);
		g = r.ScriptOfGame14;
		host.Run("click rectOriginal");
	}

	/// <summary>Taps the mouse, with a pause before each tap, until it starts landing.</summary>
	void TapUntilLanding(float pause)
	{
		for (int i = 0; i < 1000 && g.Mouse_button_.GetComponent<Collider>().enabled && g.Timer_value < 18f; i++)
		{
			if (pause > 0f) host.Run("wait " + pause);
			host.Run("click Mouse_TouchDown");
		}
	}

	[Fact]
	public void TapsSlowTheMouseAndItLandsSooner()
	{
		TapUntilLanding(0f);
		// Once landing starts, the pad appears and input is off; 0.8 s later the mouse sits on the
		// landing target with the parachute hidden.
		Assert.True(g.Landing_Pad.activeSelf);
		Assert.False(InputX.enabled);
		host.Run("wait 0.8");
		Assert.Equal(g.Landing_Target.position.y, g.Mouse.position.y, 3);
		Assert.False(g.Parachute.enabled);
		float ms = (int)(g.Timer_value * 1000);
		host.Run("wait 6");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game14"));
		Assert.Equal(ms, PlayerPrefs.GetFloat("score_prefs_game14"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 14:5 ", host.Show());
	}

	[Fact]
	public void ReplayPlaysTheSameRoundAsOneOpenedFromTheMenu()
	{
		TapUntilLanding(0.13f);   // 6 taps a second
		float fromMenu = g.Timer_value;
		host.Run("wait 6");
		host.Run("click ResetMainBtn");
		host.Run("click rectOriginal");
		TapUntilLanding(0.13f);
		// A replayed round tapped at the same pace must land within 0.02 s of the round opened
		// from the menu.
		Assert.Equal(fromMenu, g.Timer_value, 0.02f);
	}

	[Fact]
	public void WithoutTapsTheMouseIsLandedAt18SecondsForNoStars()
	{
		host.Run("wait 17.9");
		Assert.True(g.Mouse_button_.GetComponent<Collider>().enabled);
		host.Run("wait 0.2");
		Assert.True(g.dragg && g.Landing_Pad.activeSelf);
		host.Run("wait 7");
		Assert.Contains("(Score)", host.Show());
		// The saved time of 18700 to 18800 ms includes the landing after the 18-second mark, and
		// earns no stars.
		Assert.InRange(PlayerPrefs.GetFloat("score_prefs_game14"), 18700f, 18800f);
		Assert.Equal(0, PlayerPrefs.GetInt("star_prefs_game14"));
		Assert.Contains("coins: 0  stars: 0", host.Show());
	}

	[Fact]
	public void TapsBeforeTheReadyTapDoNotSlowTheMouse()
	{
		host.Run("click Replay_TouchDown");
		for (int i = 0; i < 60; i++) host.Run("click Mouse_TouchDown");
		// A shader_speed still at 0 shows that none of the taps before the ready tap slowed the
		// mouse.
		Assert.Equal(0f, g.shader_speed);
		Assert.False(g.Landing_Pad.activeSelf);
	}

	[Fact]
	public void TheFallSpeedsUpAgainBetweenTaps()
	{
		for (int i = 0; i < 10; i++) host.Run("click Mouse_TouchDown");
		float slowed = g.shader_speed;
		Assert.True(slowed < -0.3f);
		host.Run("wait 2");
		// Two seconds without taps bring the speed back by 0.2, or 0.1 a second.
		Assert.Equal(slowed + 0.2f, g.shader_speed, 2);
	}
}

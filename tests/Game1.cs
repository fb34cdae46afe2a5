/*
 * Plays game 1 through the Host command runner: the constructor opens the game with Play.Open and
 * taps rectOriginal to start the round, then each test times taps on the mouse against its colour
 * change. A tap straight after the start is ignored. A tap before the colour changes, or no tap
 * within a second of it, fails the level. The help board pauses the timer.
 */
using UnityEngine;
using Xunit;

public class Game1Tests
{
	AllRefrence r;
	Host host;
	Game1_Script g;

	public Game1Tests()
	{
		host = Play.Open(1, out r);
		g = r.ScriptOfGame1;
		Run("click rectOriginal");
	}

	void Run(params string[] lines) { foreach (string l in lines) host.Run(l); }

	/// <summary>
	/// Steps 0.01 s at a time until started_the_timer is set, which the next test ties to the
	/// changed-colour texture.
	/// </summary>
	void WaitForColour() { while (!g.started_the_timer) host.Run("wait 0.01"); }

	void AssertFailed()
	{
		Assert.Contains("Lvl_failed_textmesh=Level failed", host.Show());
		Assert.False(g.mousecollider.enabled);
		// The extra second shows that no star_prefs_game1 key is written even after the failure
		// has settled.
		host.Run("wait 1");
		Assert.False(PlayerPrefs.HasKey("star_prefs_game1"));
	}

	[Fact]
	public void TapsInTheFirstFifthSecondAreIgnoredLaterOnesBeforeTheColourFail()
	{
		host.Run("click Mice_Game1");
		// The collider still being on shows that the immediate tap was ignored rather than judged.
		Assert.True(g.mousecollider.enabled);
		Run("wait 0.3", "click Mice_Game1");
		AssertFailed();
		host.Run("wait 7");
		// Seven seconds later the timer has never started and the mouse keeps its default texture,
		// so a failed round stops the colour change.
		Assert.False(g.started_the_timer);
		Assert.Equal(g.mice_default_color, g.Mice_game1.GetComponent<Renderer>().material.mainTexture);
		host.Run("click Replay_TouchDown");
		Assert.False(g.onceReady);
		Assert.True(g.mousecollider.enabled);
		Assert.DoesNotContain("Level failed", host.Show());
	}

	[Fact]
	public void NoTapWithinOneSecondOfTheColourFails()
	{
		WaitForColour();
		Assert.Equal(g.mice_color_change_game1, g.Mice_game1.GetComponent<Renderer>().material.mainTexture);
		host.Run("wait 1.1");
		Assert.Contains("_Timer=1.000", host.Show());
		AssertFailed();
	}

	[Fact]
	public void HelpPausesTheTimerEscapeClosesItThenLeavesForTheMenu()
	{
		WaitForColour();
		Run("click Help_TouchDown", "wait 2");
		Assert.Equal(Vector3.one, g.HintBoard.transform.localScale);
		// Two seconds with the board open leave only a few hundredths on the timer, so it stops
		// within a frame or two of the Help tap; after Escape it runs again and reads 0.6 to 0.65
		// after 0.6 s.
		Assert.InRange(g.Timer_value, 0.01f, 0.04f);
		Run("key Escape", "wait 0.6");
		Assert.Equal(Vector3.zero, g.HintBoard.transform.localScale);
		Assert.InRange(g.Timer_value, 0.6f, 0.65f);
		host.Run("key Escape");
		Assert.Contains("(Menu)", host.Show());
		Assert.False(g.enabled || g.onceReady);
	}
}

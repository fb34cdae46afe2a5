/*
 * Tests game 6, where three mice start running one after another and each must be tapped while it
 * runs. Timer_value sums the reaction times and becomes the score. Tapping a mouse before it runs
 * fails the round, and so does letting a mouse reach its target. Launched counts the running
 * flags. HitAll taps each mouse once as it starts, and AssertFailed checks that nothing further
 * launches or gets saved.
 */
using UnityEngine;
using Xunit;

public class Game6Tests
{
	AllRefrence r;
	Host host;
	Game6_script g;

	public Game6Tests()
	{
		host = Play.Open(6, out r);
		g = r.ScriptOfGame6;
		Run("click rectOriginal");
	}

	void Run(params string[] lines) { foreach (string l in lines) host.Run(l); }

	/// <summary>
	/// Returns 0 to 3, one for each mouse whose currently_running flag is set.
	/// </summary>
	int Launched() { return (g.currently_running_mouse1 ? 1 : 0) + (g.currently_running_mouse2 ? 1 : 0) + (g.currently_running_mouse3 ? 1 : 0); }

	/// <summary>Taps each mouse <paramref name="late"/> s after it starts running.</summary>
	void HitAll(float late)
	{
		// Index 0 is unused, so mouse n maps to slot n.
		bool[] hit = new bool[4];
		// 2000 steps of 0.01 s caps the loop at about 20 s of game time. It ends sooner once all
		// three hit flags are set.
		for (int i = 0; i < 2000 && !(g.hit_mouse_1 && g.hit_mouse_2 && g.hit_mouse_3); i++)
		{
			host.Run("wait 0.01");
			// The running flags are read again after every 0.01 s step, and slot 0 is padding.
			bool[] running = { false, g.currently_running_mouse1, g.currently_running_mouse2, g.currently_running_mouse3 };
			for (int n = 1; n <= 3; n++)
				if (running[n] && !hit[n]) { Run("wait " + late, "click Mice" + n + "_TouchDown"); hit[n] = true; }
		}
	}

	/// <summary>The failed text shows, no mouse launches after the failure and nothing is saved.</summary>
	void AssertFailed()
	{
		Assert.Contains("Lvl_failed_textmesh=Level failed", host.Show());
		// The launch count is taken before a 17 s wait and compared after it, so any launch after
		// the failure would show.
		int launched = Launched();
		host.Run("wait 17");
		Assert.Equal(launched, Launched());
		Assert.Contains("(Game 6)", host.Show());
		Assert.False(PlayerPrefs.HasKey("star_prefs_game6"));
	}

	[Fact]
	public void TappingEachMouseAsItRunsWinsOnTheSumOfReactionTimes()
	{
		HitAll(0f);
		// With no added delay, each tap lands within one 0.01 s step of the launch, which keeps
		// the sum between 0.03 and 0.3.
		Assert.InRange(g.Timer_value, 0.03f, 0.3f);
		int ms = (int)(g.Timer_value * 1000);
		host.Run("wait 5");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game6"));
		Assert.Equal(ms, PlayerPrefs.GetFloat("score_prefs_game6"));
		// The prefs folder is fresh, so all five coins come from this win.
		Assert.Equal(5, PlayerPrefs.GetInt("TotalCoinPrefx"));
		host.Run("click MenuMainBtn");
		Assert.Contains(" 6:5 ", host.Show());
	}

	[Fact]
	public void TappingAMouseBeforeItRunsFails()
	{
		host.Run("click Mice1_TouchDown");
		// Mice1 was tapped before any mouse launched.
		Assert.Equal(0, Launched());
		AssertFailed();
	}

	[Fact]
	public void AMouseReachingItsTargetFails()
	{
		while (!g.started_the_timer) host.Run("wait 0.05");
		// No tap is made during the 2.05 s after the timer starts, so the first mouse reaches its
		// target.
		host.Run("wait 2.05");
		Assert.True(g.has_already_reached);
		AssertFailed();
		Run("click Replay_TouchDown");
		Assert.DoesNotContain("Level failed", host.Show());
		// Replay puts mouse1 back at the asserted position.
		Assert.Equal(new Vector3(144f, 3.2f, 0f), g.mouse1.position);
	}

	[Fact]
	public void HelpPausesTheClockEscapeClosesItThenLeavesForTheMenu()
	{
		while (!g.started_the_timer) host.Run("wait 0.05");
		float t = g.Timer_value;
		Run("click Help_TouchDown", "wait 3");
		Assert.Equal(Vector3.one, g.HintBoard.transform.localScale);
		// Across 3 s with help open, the clock advances by 0.05 s at most.
		Assert.InRange(g.Timer_value - t, 0f, 0.05f);
		Run("key Escape", "wait 0.6");
		Assert.Equal(Vector3.zero, g.HintBoard.transform.localScale);
		host.Run("key Escape");
		Assert.Contains("(Menu)", host.Show());
		// The second Escape leaves for the menu and clears the script's enabled, onceReady and
		// started_the_timer flags.
		Assert.False(g.enabled || g.onceReady || g.started_the_timer);
	}

	[Fact]
	public void TapsAfterTheLastMouseReachedItsTargetDoNotWin()
	{
		bool[] hit = new bool[4];
		for (int i = 0; i < 2000 && !g.has_already_reached; i++)
		{
			host.Run("wait 0.01");
			bool[] running = { false, g.currently_running_mouse1, g.currently_running_mouse2, g.currently_running_mouse3 };
			for (int n = 1; n <= 3; n++)
				if (running[n] && !hit[n] && Launched() < 3) { host.Run("click Mice" + n + "_TouchDown"); hit[n] = true; }
		}
		Assert.Equal(3, Launched());
		// These taps come after a mouse has reached its target, and they must not turn the failure
		// into a win.
		Run("click Mice1_TouchDown", "click Mice2_TouchDown", "click Mice3_TouchDown");
		AssertFailed();
	}

	[Fact]
	public void AFailureWhileTheHintBoardOpensLeavesItsButtonsWorking()
	{
		// The mouse tap comes straight after Help, so the failure happens while the hint board is
		// still opening.
		Run("click Help_TouchDown", "click Mice1_TouchDown", "wait 1");
		Assert.Contains("Lvl_failed_textmesh=Level failed", host.Show());
		Run("key Escape", "wait 0.6");
		Assert.Equal(Vector3.zero, g.HintBoard.transform.localScale);
		host.Run("click Replay_TouchDown");
		Assert.DoesNotContain("Level failed", host.Show());
	}
}

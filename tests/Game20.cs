/*
 * Tests for game 20 read the colour name shown in Color_name_Textmesh and click the object that
 * carries that name. TapNamed does this five times and collects the names in a HashSet. The win
 * test expects five distinct names, so all five prompts must differ. The other tests check that a
 * wrong colour fails the round, that Reset and Replay restore the start state, and that taps
 * before the ready press are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Game20Tests
{
	AllRefrence r;
	Host host;
	Game20_script g;

	public Game20Tests()
	{
		host = Play.Open(20, out r);
		g = r.ScriptOfGame20;
		host.Run("click rectOriginal");
	}

	/// <summary>Taps the mouse whose colour is named, five times, waiting <paramref name="pause"/> s before each; returns the colours named.</summary>
	HashSet<string> TapNamed(float pause)
	{
		var named = new HashSet<string>();
		for (int i = 0; i < 5; i++)
		{
			host.Run("wait " + pause);
			named.Add(g.Color_name_Textmesh.text);
			host.Run("click " + g.Color_name_Textmesh.text);
		}
		return named;
	}

	[Fact]
	public void FiveQuickRightTapsWinFiveStars()
	{
		// A count of 5 means no colour name was repeated across the five prompts.
		Assert.Equal(5, TapNamed(0f).Count);
		host.Run("wait 5");
		Assert.Contains("stars won: 5", host.Show());
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game20"));
		Assert.InRange(PlayerPrefs.GetFloat("score_prefs_game20"), 100f, 3500f);
		host.Run("click MenuMainBtn");
		Assert.Contains(" 20:5 ", host.Show());
	}

	[Fact]
	public void ResetMainBtnStartsAfreshAndMenuLeavesForBoardThree()
	{
		TapNamed(0f);
		host.Run("wait 5");
		host.Run("click ResetMainBtn");
		// After the reset the script is enabled and not ready, the first coloured mouse is shown
		// and the name text is "?".
		Assert.True(g.enabled && !g.onceReady && g.colored_mouses[0].activeSelf && g.Color_name_Textmesh.text == "?");
		host.Run("click Menu_TouchDown");
		Assert.Contains("board: 3", host.Show());
	}

	[Fact]
	public void AWrongColourFailsTheRoundAndSavesNothing()
	{
		// Stepping one index on and wrapping at 5 gives a name other than the current one. For
		// example, code 4 gives index 0 and code 1 gives index 2.
		string wrong = g.Color_names_string[(g.color_code + 1) % 5];
		host.Run("click " + wrong);
		// The timer text is captured once the round has failed. The right tap that follows must
		// change neither it nor the counter.
		string t = g._Timer.text;
		host.Run("click " + g.Color_name_Textmesh.text);
		host.Run("wait 5");
		Assert.Contains("lvl_failed=Level failed", host.Show());
		Assert.True(t == g._Timer.text && g.counter == 0);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game20"));
		host.Run("click Replay_TouchDown");
		// Replay must enable the collider of the current mouse again and hide the failed text.
		Assert.True(g.colored_mouses[g.color_code].GetComponent<Collider>().enabled && !g.lvl_failed.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void TapsBeforeTheStartTapDoNothing()
	{
		// After Replay there is no rectOriginal press, so clicking colours must neither count nor
		// fail the round.
		host.Run("click Replay_TouchDown");
		host.Run("click Blue");
		host.Run("click Red");
		Assert.True(g.colored_mouses[0].activeSelf && g.counter == 0);
		Assert.DoesNotContain("lvl_failed=", host.Show());
	}

	[Fact]
	public void HelpPausesReplayResetsEscapeLeaves()
	{
		Games16to20.HelpReplayEscape(host, g._Timer, 3);
	}
}

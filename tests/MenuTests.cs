/*
 * Tests the level menu. It checks the saved stars and totals, one interstitial request when the
 * menu opens, and swiping between boards. It also checks unlocking a board for 500 coins, that a
 * locked board swallows the level press, and that each of the 32 level buttons opens its game.
 * Prefs are reset in the constructor, and each test writes any prefs it needs before Open builds
 * the scene.
 */
using System.Collections.Generic;
using System.Linq;
using PRIDALIN;
using PRIDALIN.Ads;
using UnityEngine;
using Xunit;

public class MenuTests
{
	AllRefrence r;
	Host host;

	public MenuTests()
	{
		Play.FreshPrefs();
	}

	void Open()
	{
		host = Play.Start(out r);
		host.Run("click Play");
	}

	[Fact]
	public void ShowsSavedStarsAndTotalsAndAsksForAnInterstitial()
	{
		PlayerPrefs.SetInt("star_prefs_game3", 4);
		PlayerPrefs.SetInt("star_prefs_game20", 2);
		PlayerPrefs.SetInt("TotalStarPrefx", 6);
		PlayerPrefs.SetInt("TotalCoinPrefx", 9);
		PlayerPrefs.Save();
		// The request count is read before Open, and opening the menu must add exactly one.
		int asked = PRIDALINAdmanager.Instance.InterstitialRequests;
		Open();
		string shown = host.Show();
		Assert.Contains(" 3:4 ", shown);
		Assert.Contains(" 20:2 ", shown);
		// Level 1 has no saved stars, so it shows 0.
		Assert.Contains(" 1:0 ", shown);
		Assert.Contains("totalcointext=9", shown);
		Assert.Contains("totalstartex=6", shown);
		Assert.Equal(asked + 1, PRIDALINAdmanager.Instance.InterstitialRequests);
	}

	[Fact]
	public void SwipesBetweenBoardsWithTheMarker()
	{
		Open();
		host.Run("wait 2.1");
		host.Run("drag rectorg -110 -2.5"); host.Run("wait 0.7");
		Assert.Contains("board: 2 (marker 2, level x -15)", host.Show());
		// After the board-2 check, one more -110 swipe and then a -90 swipe end on board 2 again,
		// with the same marker and level offset.
		host.Run("drag rectorg -110 -2.5"); host.Run("wait 0.7");
		host.Run("drag rectorg -90 -2.5"); host.Run("wait 0.7");
		Assert.Contains("board: 2 (marker 2, level x -15)", host.Show());
	}

	[Theory]
	[InlineData(2, 499, false)]
	[InlineData(2, 500, true)]
	[InlineData(3, 600, true)]
	[InlineData(4, 100, false)]
	public void UnlockCostsFiveHundredCoinsAndIsRefusedBelow(int board, int coins, bool bought)
	{
		PlayerPrefs.SetInt("TotalCoinPrefx", coins);
		PlayerPrefs.Save();
		Open();
		Play.ToBoard(host, board);
		host.Run("click Unlock" + board);
		// The price is 500: 499 coins are refused and stay 499, 500 leaves 0, and 600 leaves 100.
		Assert.Equal(bought ? coins - 500 : coins, ScoreMain.TotalCoin);
		// After a purchase, the locked line lists only the other two boards: buying board 3 leaves
		// "Transparent2 Transparent4".
		Assert.Equal(bought, host.Show().Contains("locked: " + string.Join(" ", new[] { 2, 3, 4 }.Where(n => n != board).Select(n => "Transparent" + n)) + "\n"));
		// A purchase stores board * 111 under Transparent<board>, for example 333 for board 3.
		Assert.Equal(bought ? board * 111 : 0, PlayerPrefs.GetInt("Transparent" + board));
		// The scene is rebuilt to show that the coin total reads back from the saved prefs.
		host = Play.Start(out r);
		Assert.Equal(bought ? coins - 500 : coins, ScoreMain.TotalCoin);
	}

	[Fact]
	public void ALockedBoardTakesTheLevelPressUntilUnlockedWithCoins()
	{
		// The unlock goes through the game's own Action_Unlock2, with the coins saved here.
		PlayerPrefs.SetInt("TotalCoinPrefx", 500);
		PlayerPrefs.Save();
		Open();
		// Level 9 is on board 2 ((9 - 1) / 8 + 1), so it cannot be clicked from board 1.
		Assert.Equal("9 is not in view", host.Run("click 9"));
		Play.ToBoard(host, 2);
		host.Run("click 9");
		// On the locked board, the press leaves the menu open.
		Assert.Contains("(Menu)", host.Show());
		Assert.True(r.ScriptOfMenu.enabled);
		host.Run("click Unlock2");
		host.Run("click 9");
		Assert.Equal(SceneTable.GameSpot(9), Camera.main.transform.position.x);
		Assert.True(r.ScriptOfGame9.enabled);
	}

	/// <summary>
	/// Yields one single-argument row for each game number from 1 to 32.
	/// </summary>
	public static IEnumerable<object[]> Games { get { return Enumerable.Range(1, 32).Select(n => new object[] { n }); } }

	[Theory]
	[MemberData(nameof(Games))]
	public void LevelButtonOpensItsGame(int n)
	{
		// Play.Open first unlocks the board that game n is on.
		host = Play.Open(n, out r);
		Assert.Equal(SceneTable.GameSpot(n), Camera.main.transform.position.x);
		Assert.True(Scene.Screens[n + 2].enabled);
		// Reads the child field named MiniGame_<n>_Child by reflection. If no such field exists,
		// GetField returns null and GetValue throws.
		Assert.True(((GameObject)typeof(AllRefrence).GetField("MiniGame_" + n + "_Child").GetValue(r)).activeSelf);
		Assert.False(r.ScriptOfMenu.enabled || r.MenuChild.activeSelf);
		// The menu records n as the level being played.
		Assert.Equal(n, MenuScript.LevelPlayingNumber);
	}

	[Theory]
	[InlineData("click Home")]
	[InlineData("key Escape")]
	public void HomeAndEscapeGoBackHome(string back)
	{
		Open();
		host.Run(back);
		Assert.Contains("(Home)", host.Show());
		Assert.True(r.ScriptOfHome.enabled && r.HomeChild.activeSelf);
		Assert.False(r.ScriptOfMenu.enabled || r.MenuChild.activeSelf);
	}
}

/*
 * Checks star ratings, best scores and running totals on the score screen. Each test either wins
 * game 1 through the host's UI commands or calls Star or Star2 directly, then reads PlayerPrefs,
 * the static ScoreMain.TotalCoin or the text the host shows for the current screen.
 */
using UnityEngine;
using Xunit;

public class ScoreTests
{
	AllRefrence r;
	Host host;

	public ScoreTests()
	{
		Play.FreshPrefs();
		host = Play.Start(out r);
	}

	[Fact]
	public void WonRoundOfGame1ShowsStarsOnScoreAndMenu()
	{
		Play.WinGame1(host, r);
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: 5", score);
		Assert.Contains("coins: 5  stars: 5", score);
		host.Run("click MenuMainBtn");
		string menu = host.Show();
		Assert.Contains("(Menu)", menu);
		Assert.Contains("stars: 1:5 ", menu);
		Assert.Contains("totalcointext=5", menu);
		Assert.Equal(5, PlayerPrefs.GetInt("star_prefs_game1"));
	}

	[Fact]
	public void ResetMainBtnReplaysTheGame()
	{
		Play.WinGame1(host, r);
		host.Run("click ResetMainBtn");
		Assert.Contains("(Game 1)", host.Show());
		Assert.False(r.ScoreChild.activeSelf);
		Assert.False(r.ScriptOfGame1.onceReady);
	}

	/// <summary>
	/// Star rates a time where lower is better: 250 still earns 5 and 251 only 4, 500 gives 3, 700
	/// gives 2, 1000 gives 1 and 1001 none.
	/// </summary>
	[Theory]
	[InlineData(250f, 5)]
	[InlineData(251f, 4)]
	[InlineData(350f, 4)]
	[InlineData(500f, 3)]
	[InlineData(700f, 2)]
	[InlineData(1000f, 1)]
	[InlineData(1001f, 0)]
	public void StarLowerIsBetter(float ms, int stars)
	{
		// The score screen is switched on first, as after a round, and results are read only after
		// the host's wait.
		r.ScoreChild.SetActive(true);
		r.ScriptOfScore.Star(ms, 0, "star_prefs_game1", "score_prefs_game1");
		host.Run("wait 5");
		Assert.Equal(stars, PlayerPrefs.GetInt("star_prefs_game1"));
		Assert.Equal(stars, ScoreMain.TotalCoin);
		Assert.Equal(stars, PlayerPrefs.GetInt("TotalCoinPrefx"));
	}

	/// <summary>
	/// Star2 runs the other way: 20 earns 5 and 19 only 4, then 10, 6 and 3 give 3, 2 and 1, and 2
	/// gives none.
	/// </summary>
	[Theory]
	[InlineData(20f, 5)]
	[InlineData(19f, 4)]
	[InlineData(10f, 3)]
	[InlineData(6f, 2)]
	[InlineData(3f, 1)]
	[InlineData(2f, 0)]
	public void Star2HigherIsBetter(float count, int stars)
	{
		r.ScoreChild.SetActive(true);
		r.ScriptOfScore.Star2(count, 6, "star_prefs_game7", "score_prefs_game7");
		host.Run("wait 5");
		Assert.Equal(stars, PlayerPrefs.GetInt("star_prefs_game7"));
		Assert.Equal(stars, ScoreMain.TotalCoin);
	}

	[Fact]
	public void BestScoreAndTotalStarsKeepTheBest()
	{
		r.ScoreChild.SetActive(true);
		float[] times = { 600f, 300f, 900f };   // 2, 4 and 1 stars
		foreach (float t in times) { r.ScriptOfScore.Star(t, 0, "star_prefs_game1", "score_prefs_game1"); host.Run("wait 5"); }
		// The best time, 300, is kept with its 4 stars, so the star total is 4, while coins add up
		// every round: 2 + 4 + 1 = 7.
		Assert.Equal(300f, PlayerPrefs.GetFloat("score_prefs_game1"));
		Assert.Equal(4, PlayerPrefs.GetInt("star_prefs_game1"));
		Assert.Equal(4, PlayerPrefs.GetInt("TotalStarPrefx"));
		Assert.Equal(7, PlayerPrefs.GetInt("TotalCoinPrefx"));
		float[] counts = { 10f, 4f };           // Star2 keeps the highest
		foreach (float c in counts) { r.ScriptOfScore.Star2(c, 6, "star_prefs_game7", "score_prefs_game7"); host.Run("wait 5"); }
		Assert.Equal(10f, PlayerPrefs.GetFloat("score_prefs_game7"));
		// A count of 10 earns 3 stars, so the star total over both games is 4 + 3 = 7.
		Assert.Equal(7, PlayerPrefs.GetInt("TotalStarPrefx"));
	}
}

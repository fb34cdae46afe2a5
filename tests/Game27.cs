using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>What games 27-32 share in their tests: a fresh round started from the Menu, the Score screen checked.</summary>
public static class Games27to32
{
	public static Host Open(int n, out AllRefrence r)
	{
		Host host = Play.Open(n, out r);
		host.Run("click rectOriginal");
		return host;
	}

	public static string Drag(Host host, string name, Vector3 p)
	{
		return host.Run(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2}", name, p.x, p.y));
	}

	/// <summary>The Score screen shows the stars; they, the coins and the score are saved under the game's keys.</summary>
	public static void Won(Host host, int n, int stars)
	{
		host.Run("wait 8");
		string s = host.Show();
		Assert.Contains("(Score)", s);
		Assert.Contains("stars won: " + stars, s);
		Assert.Equal(stars, ScoreMain.TotalCoin);
		Assert.Equal(stars, PlayerPrefs.GetInt("star_prefs_game" + n));
		Assert.True(PlayerPrefs.GetFloat("score_prefs_game" + n) > 0f);
	}

	/// <summary>The failed text is shown, the game stays in its view, nothing is saved.</summary>
	public static void Failed(Host host, int n, MonoBehaviour g)
	{
		Assert.Contains("(Game " + n + ")", host.Show());
		Assert.True(Scene.Obj(g, "Lvl_failed_textmesh").GetComponent<Renderer>().enabled);
		Assert.Equal("50.000", Scene.Obj(g, "_Timer").GetComponent<TextMesh>().text);
		Assert.False(PlayerPrefs.HasKey("star_prefs_game" + n));
	}
}

public class Game27Tests
{
	AllRefrence r;
	Host host;

	public Game27Tests()
	{
		host = Games27to32.Open(27, out r);
	}

	void ToFloor(int from, int to)
	{
		for (int i = from; i <= to; i++) host.Run("drag Rat" + i + "_TouchDown " + (777 + i) + " -2.5");
	}

	[Fact]
	public void FiveMiceOnTheFloorWinFromTheMenu()
	{
		ToFloor(1, 5);
		Games27to32.Won(host, 27, 5);
		host.Run("click MenuMainBtn");
		Assert.Contains(" 27:5 ", host.Show());
	}

	[Fact]
	public void AMouseGoesBackThreeSecondsAfterItsReleaseSoAllFiveMustLieTogether()
	{
		Vector3 start = r.ScriptOfGame27.Rat[0].transform.position;
		ToFloor(1, 1);
		host.Run("wait 2.8");
		Assert.Equal(-2.5f, r.ScriptOfGame27.Rat[0].transform.position.y, 3);
		host.Run("wait 1.3");
		Assert.Equal(start, r.ScriptOfGame27.Rat[0].transform.position);
		ToFloor(2, 5);
		Assert.Contains("(Game 27)", host.Show());
		ToFloor(1, 1);
		Games27to32.Won(host, 27, 5);
	}

	[Fact]
	public void AfterAReplayNoMouseMovesBeforeTheReadyTap()
	{
		Vector3 start = r.ScriptOfGame27.Rat[0].transform.position;
		host.Run("click Replay_TouchDown");
		ToFloor(1, 1);
		Assert.Equal(start, r.ScriptOfGame27.Rat[0].transform.position);
	}

	[Fact]
	public void AtFiftySecondsTheRoundFailsAndTheMiceNoLongerMove()
	{
		ToFloor(1, 4);
		host.Run("wait 50");
		ToFloor(1, 5);
		Games27to32.Failed(host, 27, r.ScriptOfGame27);
		Assert.NotEqual(-2.5f, r.ScriptOfGame27.Rat[4].transform.position.y);
	}

	/// <summary>Shared by games 27-32: Help pauses the clock, Close or Escape closes the board, Replay
	/// starts afresh, Menu_TouchDown goes back to the Menu on board 4.</summary>
	[Theory]
	[InlineData(27)] [InlineData(28)] [InlineData(29)] [InlineData(30)] [InlineData(31)] [InlineData(32)]
	public void HelpCloseEscapeReplayAndMenu(int n)
	{
		host = Games27to32.Open(n, out r);
		MonoBehaviour g = Scene.Screens[n + 2];
		TextMesh timer = Scene.Obj(g, "_Timer").GetComponent<TextMesh>();
		Transform hint = Scene.Obj(g, "HintBoard").transform;
		host.Run("wait 2.5");
		host.Run("click Help_TouchDown");
		host.Run("wait 1");
		string t = timer.text;
		host.Run("wait 1");
		Assert.Equal(t, timer.text);
		Assert.Equal(Vector3.one, hint.localScale);
		host.Run(n % 2 == 0 ? "key Escape" : "click Close");
		host.Run("wait 1");
		Assert.Equal(Vector3.zero, hint.localScale);
		Assert.NotEqual(t, timer.text);
		host.Run("click Replay_TouchDown");
		Assert.Equal("0.000", timer.text);
		host.Run("click Menu_TouchDown");
		Assert.Contains("board: 4 ", host.Show());
		Assert.False(g.enabled);
	}
}

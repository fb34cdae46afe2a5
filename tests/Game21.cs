using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Games 21-26: a fresh game opened from the Menu with its start press made, and the checks they share.</summary>
public abstract class MiniGameTests
{
	protected AllRefrence r;
	protected Host host;
	protected readonly int n;
	protected MonoBehaviour G { get { return Scene.Screens[n + 2]; } }

	protected MiniGameTests(int n)
	{
		this.n = n;
		host = Play.Open(n, out r);
		Run("click rectOriginal");
	}

	protected void Run(params string[] lines) { foreach (string l in lines) host.Run(l); }

	/// <summary>A field of the game script, private ones too.</summary>
	protected T F<T>(string name) { return (T)G.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(G); }

	protected float Timer { get { return F<float>("Timer_value"); } }

	/// <summary>The round just won ends on the Score screen with its stars, coins and saved keys; MenuMainBtn then
	/// shows them on the Menu, ResetMainBtn starts a fresh round.</summary>
	protected void AssertWon(int stars, bool truncated = true)
	{
		float ms = truncated ? (int)(Timer * 1000) : Timer * 1000;
		host.Run("wait 5");
		string score = host.Show();
		Assert.Contains("(Score)", score);
		Assert.Contains("stars won: " + stars, score);
		Assert.Equal(stars, ScoreMain.TotalCoin);
		Assert.Equal(stars, PlayerPrefs.GetInt("star_prefs_game" + n));
		Assert.Equal(ms, PlayerPrefs.GetFloat("score_prefs_game" + n));
		if (stars == 5)
		{
			host.Run("click MenuMainBtn");
			Assert.Contains(" " + n + ":5 ", host.Show());
			Assert.False(G.enabled);
		}
		else
		{
			Run("click ResetMainBtn", "wait 0.2");
			Assert.Contains("(Game " + n + ")", host.Show());
			Assert.False(F<bool>("onceReady"));
			Assert.Equal(0f, Timer);
		}
	}

	/// <summary>At the time limit the round fails: the failed text, the timer stopped, nothing saved.</summary>
	protected void AssertFailsAt(float limit)
	{
		host.Run("wait " + (limit - 0.2f));
		Assert.DoesNotContain("=Level failed", host.Show());
		host.Run("wait 0.3");
		string shown = host.Show();
		Assert.Contains("=Level failed", shown);
		Assert.Contains("Timer=" + limit + ".0", shown);
		float t = Timer;
		host.Run("wait 2");
		Assert.Equal(t, Timer);
		Assert.Contains("(Game " + n + ")", host.Show());
		Assert.False(PlayerPrefs.HasKey("star_prefs_game" + n));
		host.Run("click Menu_TouchDown");
		Assert.Contains("(Menu)", host.Show());
	}

	/// <summary>Help opens the board and pauses the timer, Escape or Close shuts it, Replay starts afresh
	/// (timed from a press inside rectOriginal only), Escape then goes back to the Menu on the game's board.</summary>
	protected void AssertHelpReplayAndBack(int board)
	{
		Transform hint = F<GameObject>("HintBoard").transform;
		Run("wait 0.5", "click Help_TouchDown", "wait 0.6");
		Assert.Equal(-3.5f, hint.localPosition.z, 3);
		float t = Timer;
		Run("wait 1");
		Assert.Equal(t, Timer);
		Run("key Escape", "wait 0.6");
		Assert.Equal(3.5f, hint.localPosition.z, 3);
		Assert.True(Timer > t);
		Run("click Help_TouchDown", "wait 0.6", "click Close", "wait 0.6");
		Assert.Equal(Vector3.zero, hint.localScale);
		Run("click Replay_TouchDown", "wait 0.2", "click Close", "wait 0.5");
		Assert.False(F<bool>("onceReady"));
		Assert.Equal(0f, Timer);
		Run("click rectOriginal", "wait 0.5");
		Assert.True(Timer > 0.4f);
		Run("key Escape");
		Assert.Contains("(Menu)", host.Show());
		Assert.Equal(board, MenuScript.levelBoardNum);
		Assert.False(G.enabled);
	}
}

public class Game21Tests : MiniGameTests
{
	MiniGame21 g;

	public Game21Tests() : base(21) { g = r.ScriptOfGame21; }

	string Drag(int mouse, float localX) { return "drag Mouse" + mouse + "_TouchDown " + (600f + localX) + " 2.8"; }

	[Theory]
	[InlineData(0f, 5)]
	[InlineData(27f, 2)]
	public void BluePiecesLeftAndPinkRightWinInTime(float wait, int stars)
	{
		host.Run("wait " + wait);
		for (int k = 1; k <= 8; k++) Run(Drag(k, -4f), Drag(k + 8, 4f));
		Assert.Contains(g.MouseT[15].localPosition, g.quadcoliderpos.Take(9));
		Assert.DoesNotContain(Debug.HostMessages, m => m.Contains("Exception"));
		AssertWon(stars);
	}

	[Fact]
	public void ADropSnapsToTheFirstFreeSlotOfItsSideElseOfTheOther()
	{
		host.Run(Drag(1, 1f));
		Assert.Equal(g.quadcoliderpos[0], g.MouseT[0].localPosition);
		host.Run(Drag(1, -4f));
		Assert.Equal(g.quadcoliderpos[11], g.MouseT[0].localPosition);
		host.Run(Drag(2, -4f));
		Assert.Equal(g.quadcoliderpos[0], g.MouseT[1].localPosition);
		Assert.Equal(new[] { false, true, true }, new[] { g.PosEmpty[0], g.PosEmpty[1], g.PosEmpty[2] });
		host.Run(Drag(9, 4f));
		Assert.Equal(g.quadcoliderpos[1], g.MouseT[8].localPosition);
		Assert.Equal("Game 21", SceneTable.ViewName(Camera.main.transform.position.x));
	}

	[Fact]
	public void FailsAtOneHundredSeconds() { AssertFailsAt(100f); }

	[Fact]
	public void HelpReplayAndBack() { AssertHelpReplayAndBack(3); }
}

using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The one table of what only the scene holds: camera spots, array lengths, the Score screen's star
/// limits, and the positions and wiring the rules read. Scene.Build calls Apply after the placeholders.
/// Per-game values go in the partial methods Game1..Game32 (files SceneTable.Games*.cs), with
/// Scene.Button / Scene.Obj / Scene.Wire / Scene.Put / Scene.Resize.
/// </summary>
public static partial class SceneTable
{
	// Camera x of each view (y 1, z -10; the view spans x +-7.5 and y 1 +-5).
	public const float Home = -200f, Menu = -100f, Score = -300f, Share = -400f, Bug = -500f;

	public static float GameSpot(int n)
	{
		if (n == 9) return 227f;
		if (n >= 30) return 900f + 30f * (n - 30);
		return 30f * (n - 1);
	}

	/// <summary>The view a camera x shows.</summary>
	public static string ViewName(float x)
	{
		if (Near(x, Home)) return "Home";
		if (Near(x, Menu)) return "Menu";
		if (Near(x, Score)) return "Score";
		if (Near(x, Share)) return "Share";
		if (Near(x, Bug)) return "Bug report";
		for (int n = 1; n <= 32; n++) if (Near(x, GameSpot(n))) return "Game " + n;
		return "none";
	}

	static bool Near(float a, float b) { return Mathf.Abs(a - b) < 0.5f; }

	/// <summary>Lengths of the arrays the scripts index ("Type.field"); others get DefaultLength.</summary>
	public static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
	{
		{ "Home_script.TitleArray", 7 },
		{ "MenuScript.cheese", 4 }, { "MenuScript.GameNo", 32 }, { "Star_level._star_star", 5 },
		{ "ScoreMain.GameNo", 32 }, { "Timer.Timer_array", 5 }, { "ScoreMain.StarPosition", 5 }, { "ScoreMain.Coins", 5 },
		{ "ScoreMain.bigstar", 5 }, { "ScoreMain.smallstar", 5 }, { "ScoreMain.TextBelowStar", 5 },
	};
	public const int DefaultLength = 5;

	public static int Length(string key) { int n; return Lengths.TryGetValue(key, out n) ? n : DefaultLength; }

	/// <summary>
	/// The Score screen's Timer_array per game (index = game - 1). Star (lower is better): limits in ms, from the
	/// loosest [0] to the tightest [4]. Star2 (higher is better, games 7, 8, 10, 18): counts or distance, rising.
	/// </summary>
	public static readonly float[][] Limits =
	{
		new float[] { 1000, 700, 500, 350, 250 },          // 1 reaction time (fails at 1 s)
		new float[] { 15000, 10000, 7000, 5000, 3500 },    // 2 three mice, three taps each
		new float[] { 15000, 10000, 7000, 5000, 3500 },    // 3 five taps on each of two mice
		new float[] { 2000, 1500, 1000, 600, 300 },        // 4 ms past the 5 s mark (fails at 7 s)
		new float[] { 10000, 8500, 7000, 5500, 4000 },     // 5 seven digits (fails at 10 s)
		new float[] { 5000, 3500, 2500, 1800, 1200 },      // 6 summed reaction times
		new float[] { 3, 6, 10, 15, 20 },                  // 7 Star2: pops in 5 s
		new float[] { 2, 4, 6, 8, 10 },                    // 8 Star2: right answers in 10 s
		new float[] { 30000, 20000, 15000, 10000, 7000 },  // 9 drive
		new float[] { 2, 4, 6, 8, 10 },                    // 10 Star2: distance of three jumps
		new float[] { 20000, 15000, 10000, 7000, 5000 },   // 11 eight mice in order
		new float[] { 1000, 800, 600, 450, 300 },          // 12 colour match reaction
		new float[] { 20000, 15000, 11000, 8000, 6000 },   // 13 fifteen pumps (29 drags of 0.2 s: 5.8 s at best)
		new float[] { 18000, 15000, 12000, 9000, 6000 },   // 14 parachute (lands by 18 s)
		new float[] { 20000, 15000, 10000, 7000, 5000 },   // 15 eight bites
		new float[] { 20000, 15000, 11000, 9000, 7000 },   // 16 seven hits, one mouse a second (6 s at best)
		new float[] { 40000, 30000, 20000, 15000, 10000 }, // 17 thirty drum hits
		new float[] { 2, 4, 6, 8, 10 },                    // 18 Star2: right answers in 10 s
		new float[] { 40000, 30000, 20000, 15000, 10000 }, // 19 five cheeses
		new float[] { 15000, 10000, 7000, 5000, 3500 },    // 20 five colour names
		new float[] { 60000, 45000, 30000, 20000, 12000 }, // 21 puzzle pieces
		new float[] { 50000, 35000, 25000, 15000, 8000 },  // 22 (fails at 50 s)
		new float[] { 50000, 35000, 25000, 15000, 8000 },  // 23 seven fruits (fails at 50 s)
		new float[] { 50000, 35000, 25000, 15000, 8000 },  // 24 three dirt patches (fails at 50 s)
		new float[] { 50000, 35000, 25000, 15000, 8000 },  // 25 log hops (fails at 50 s)
		new float[] { 50000, 35000, 25000, 15000, 8000 },  // 26 colours (fails at 50 s)
		new float[] { 50000, 35000, 25000, 15000, 8000 },  // 27 (fails at 50 s)
		new float[] { 50000, 40000, 30000, 20000, 12000 }, // 28 thirty pump strokes
		new float[] { 30000, 20000, 15000, 10000, 7000 },  // 29 bicycle
		new float[] { 50000, 35000, 25000, 15000, 8000 },  // 30 ten drops (fails at 50 s)
		new float[] { 50000, 35000, 25000, 15000, 8000 },  // 31 twenty hearts (fails at 50 s)
		new float[] { 50000, 35000, 25000, 15000, 8000 },  // 32 six kisses (fails at 50 s)
	};

	public static void Apply(AllRefrence r)
	{
		HomeView(r.ScriptOfHome);
		MenuView(r.ScriptOfMenu);
		ScoreView(r.ScriptOfScore);
		Game1(r); Game2(r); Game3(r); Game4(r); Game5(r); Game6(r); Game7(r); Game8(r);
		Game9(r); Game10(r); Game11(r); Game12(r); Game13(r); Game14(r); Game15(r); Game16(r);
		Game17(r); Game18(r); Game19(r); Game20(r); Game21(r); Game22(r); Game23(r); Game24(r);
		Game25(r); Game26(r); Game27(r); Game28(r); Game29(r); Game30(r); Game31(r); Game32(r);
	}

	static void HomeView(Home_script h)
	{
		Scene.Wire(h, "PlayBtn", Scene.Button(h, "Play"));
		Scene.Wire(h, "ShareBtn", Scene.Button(h, "Share"));
		Scene.Wire(h, "SoundBtn", Scene.Button(h, "SoundButton"));
		Scene.Wire(h, "BugButton", Scene.Button(h, "Bug_Reporter_button"));
		Scene.Wire(h, "TitleGo", Scene.Button(h, "Title"));
		// The exit popup waits above the view (y 26) and slides to y 1 in front of it; YES and NO ride on it.
		GameObject popup = Scene.Put(Scene.Obj(h, "Exitpop_screen"), Home, 26f, -9f);
		Scene.Put(Scene.Button(h, "YES"), Home - 2f, 26f, -9f, 0f, 0f, popup.transform);
		Scene.Put(Scene.Button(h, "NO"), Home + 2f, 26f, -9f, 0f, 0f, popup.transform);
		// The share view (hidden until Share) holds the totals board and its Home button.
		GameObject share = Scene.Put(Scene.Obj(h, "ShareScreenChild"), Share, 1f, 1f);
		GameObject board = Scene.Put(Scene.Obj(h, "ScoreBoard"), Share, 1f, 1f, 0f, 0f, share.transform);
		Scene.Put(Scene.Obj(h, "StarDigit"), Share - 2f, 2f, 0f, 0f, 0f, board.transform);
		Scene.Put(Scene.Obj(h, "CoinDigit"), Share + 2f, 2f, 0f, 0f, 0f, board.transform);
		Scene.Put(Scene.Obj(h, "Logoutbtn"), Share, -3f, 1f, 0f, 0f, share.transform);
		Scene.Put(Scene.Button(h, "Home"), Share + 5f, 5f, 0f, 0f, 0f, share.transform);
		share.SetActive(false);
		board.SetActive(false);
		Scene.Put(Scene.Button(h, "Back_Bug_Reported"), Bug + 5f, 5f, 0f);
	}

	static void MenuView(MenuScript m)
	{
		// Level carries the four boards, 15 units apart (MenuScript moves it by 15 a board): games 1-8 on
		// board 1 in view, 9-16 on board 2 to its right, and so on; two rows of four buttons each.
		Scene.Put(m.Level.gameObject, 0f, 0f, 0f, 0f, 0f, Scene.Roots[m].transform);
		for (int n = 1; n <= 32; n++)
		{
			int board = (n - 1) / 8, place = (n - 1) % 8;
			Scene.Put(Scene.Button(m, n.ToString()), Menu + 15f * board - 4.5f + 3f * (place % 4), 3.5f - 2.3f * (place / 4), 0f, 2f, 1.2f, m.Level);
		}
		// The covers of boards 2-4 stand in front of their boards' buttons until bought, and take a press
		// on them; each Unlock button sits on its cover, in front of it, between the two rows.
		for (int n = 2; n <= 4; n++)
		{
			GameObject cover = Scene.Obj(m, "Transparent" + n);
			cover.name = "Transparent" + n;
			Scene.Put(cover, Menu + 15f * (n - 1), 2.35f, -1f, 0f, 0f, m.Level);
			cover.AddComponent<BoxCollider>().size = new Vector3(13f, 4.2f, 1f);
			Scene.Put(Scene.Button(m, "Unlock" + n), Menu + 15f * (n - 1), 2.35f, -2f, 0f, 0f, cover.transform);
		}
		for (int i = 0; i < 4; i++) Scene.Put(m.cheese[i], Menu - 1.5f + i, -4.5f + 0.2f, 1f);
	}

	static void ScoreView(ScoreMain s)
	{
		for (int i = 0; i < 32; i++) s.GameNo[i].Timer_array = (float[])Limits[i].Clone();
		// The coins' start spots and target are local to a board in the middle of the Score view; each coin spins.
		var coins = new GameObject("CoinBoard");
		Scene.Put(coins, Score, 1f, 0f, 0f, 0f, Scene.Roots[s].transform);
		for (int i = 0; i < 5; i++)
		{
			Scene.Put(s.Coins[i], Score - 3f + 1.5f * i, -2.2f, 2.76f, 0f, 0f, coins.transform).AddComponent<CoinRotation>();
			Scene.Put(s.StarPosition[i].gameObject, Score - 3f + 1.5f * i, 2f, 1f);
			Scene.Put(s.bigstar[i], Score - 3f + 1.5f * i, 2f, 1f);
			Scene.Put(s.smallstar[i], Score - 1f + 0.5f * i, 4f, 1f);
			Scene.Put(s.TextBelowStar[i].gameObject, Score - 3f + 1.5f * i, 1f, 1f);
		}
		Scene.Put(s.CoinTarget.gameObject, Score + 5f, 4f, 2.76f, 0f, 0f, coins.transform);
	}

	/// <summary>What a game's view holds before a round: "Ready" on the Ready text and its shadow; "Level failed" on
	/// the failed text and its shadow (where the game has one), hidden until a round fails; the hint board (where
	/// given) closed as Close leaves it: behind the view (local z 3.5), at scale 0.</summary>
	static void BeforeRound(TextMesh ready, TextMesh readyShadow, TextMesh failed, TextMesh failedShadow, GameObject hintBoard)
	{
		ready.text = readyShadow.text = "Ready";
		if (failed != null)
		{
			failed.text = failedShadow.text = "Level failed";
			failed.GetComponent<Renderer>().enabled = failedShadow.GetComponent<Renderer>().enabled = false;
		}
		if (hintBoard == null) return;
		Vector3 p = hintBoard.transform.localPosition;
		hintBoard.transform.localPosition = new Vector3(p.x, p.y, 3.5f);
		hintBoard.transform.localScale = Vector3.zero;
	}

	/// <summary>A TextMesh field of a game script, or null where the script has no such field.</summary>
	static TextMesh TextField(MonoBehaviour g, string field)
	{
		FieldInfo f = g.GetType().GetField(field);
		return f == null ? null : (TextMesh)f.GetValue(g);
	}

	// ---- Per-game values: one method per game, filled in the SceneTable.Games*.cs files ----
	static partial void Game1(AllRefrence r);
	static partial void Game2(AllRefrence r);
	static partial void Game3(AllRefrence r);
	static partial void Game4(AllRefrence r);
	static partial void Game5(AllRefrence r);
	static partial void Game6(AllRefrence r);
	static partial void Game7(AllRefrence r);
	static partial void Game8(AllRefrence r);
	static partial void Game9(AllRefrence r);
	static partial void Game10(AllRefrence r);
	static partial void Game11(AllRefrence r);
	static partial void Game12(AllRefrence r);
	static partial void Game13(AllRefrence r);
	static partial void Game14(AllRefrence r);
	static partial void Game15(AllRefrence r);
	static partial void Game16(AllRefrence r);
	static partial void Game17(AllRefrence r);
	static partial void Game18(AllRefrence r);
	static partial void Game19(AllRefrence r);
	static partial void Game20(AllRefrence r);
	static partial void Game21(AllRefrence r);
	static partial void Game22(AllRefrence r);
	static partial void Game23(AllRefrence r);
	static partial void Game24(AllRefrence r);
	static partial void Game25(AllRefrence r);
	static partial void Game26(AllRefrence r);
	static partial void Game27(AllRefrence r);
	static partial void Game28(AllRefrence r);
	static partial void Game29(AllRefrence r);
	static partial void Game30(AllRefrence r);
	static partial void Game31(AllRefrence r);
	static partial void Game32(AllRefrence r);
}

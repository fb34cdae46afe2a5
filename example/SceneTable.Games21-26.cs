using UnityEngine;

// Per-game scene values for games 21-26 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	/// <summary>A board at the middle of a game's view, whose children's local positions the game's rules read.</summary>
	static Transform Board(MonoBehaviour g, float y)
	{
		return Scene.Put(new GameObject(g.GetType().Name + "Board"), Scene.Spot(g), y, 0f, 0f, 0f, Scene.Roots[g].transform).transform;
	}

	/// <summary>Points an array element at a handler's collider (its placeholder goes).</summary>
	static Transform Slot(Transform[] a, int i, GameObject go)
	{
		if (a[i]) Object.DestroyImmediate(a[i].gameObject);
		return a[i] = go.transform;
	}

	static partial void Game21(AllRefrence r)
	{
		MiniGame21 g = r.ScriptOfGame21;
		BeforeRound(g.Ready, g.Ready_shdw, g.LevelFailed, g.LevelFailed_shdw, null);
		foreach (string f in new[] { "oldpos", "MouseTempPos", "MouseT" }) Scene.Resize(g, f, 16);
		foreach (string f in new[] { "quadcoliderpos", "quadcolider", "PosEmpty" }) Scene.Resize(g, f, 18);
		// 18 slots in two 3x3 blocks: 0-8 on the right (x > 0.5), 9-17 on the left (x < -0.5), local to a
		// board in the middle of the view. Blue pieces 1-8 fill the right block but slot 2, pink 9-16 the
		// left block but slot 11; each piece starts exactly on its slot.
		Transform board = Board(g, 1f);
		for (int i = 0; i < 18; i++)
		{
			float x = (i < 9 ? 2.5f : -5.5f) + 1.5f * (i % 3), y = 2.5f - 1.5f * (i % 9 / 3);
			Scene.Put(g.quadcolider[i].gameObject, 0f, 0f, 0f, 0f, 0f, board).transform.localPosition = new Vector3(x, y, 0f);
		}
		int piece = 0;
		for (int i = 0; i < 18; i++)
		{
			if (i == 2 || i == 11) continue;
			Transform t = Slot(g.MouseT, piece, Scene.Button(g, "Mouse" + ++piece + "_TouchDown"));
			Scene.Put(t.gameObject, 0f, 0f, 0f, 1.2f, 1.2f, board).transform.localPosition = g.quadcolider[i].localPosition;
		}
		TopRow(g);
	}

	/// <summary>The buttons every game has, in a row along the top of its view.</summary>
	static void TopRow(MonoBehaviour g)
	{
		string[] top = { "Menu_TouchDown", "Help_TouchDown", "Close", "Replay_TouchDown" };
		for (int i = 0; i < top.Length; i++) Scene.Put(Scene.Button(g, top[i]), Scene.Spot(g) - 6f + 4f * i, 5.2f, 0f, 1.6f, 1f);
	}

	static partial void Game22(AllRefrence r)
	{
		MiniGame22 g = r.ScriptOfGame22;
		BeforeRound(g.Ready, g.Ready_shdw, g.Lvl_failed_textmesh, g.Lvl_failed_textmesh_shdw, null);
		TopRow(g);
		// The rat sits on a stack of five blocks (0 on top), 0.689156 apart, local to a board; with all
		// five gone it is below -2.18, with four it is not. Removed blocks slide to the targets, at the sides.
		Transform board = Board(g, 2f);
		g.Rat.parent = board;
		g.Rat.localPosition = new Vector3(0f, 1f, 0f);
		for (int i = 0; i < 5; i++)
		{
			Transform c = Slot(g.Cheese, i, Scene.Button(g, "Cheese" + (i + 1)));
			Scene.Put(c.gameObject, 0f, 0f, 0f, 2.4f, 0.6f, board).transform.localPosition = new Vector3(0f, 1f - 0.689156f * (i + 1), 0f);
			c.gameObject.AddComponent<DragCheese>().Script22 = g;
		}
		Scene.Put(g.TargetRight.gameObject, 0f, 0f, 0f, 0f, 0f, board).transform.localPosition = new Vector3(5f, -2.4f, 0f);
		Scene.Put(g.TargetLeft.gameObject, 0f, 0f, 0f, 0f, 0f, board).transform.localPosition = new Vector3(-5f, -2.4f, 0f);
	}

	static partial void Game23(AllRefrence r)
	{
		MiniGame23 g = r.ScriptOfGame23;
		BeforeRound(g.Ready, g.Ready_shdw, g.Lvl_failed_textmesh, g.Lvl_failed_textmesh_shdw, null);
		Scene.Resize(g, "Stack", 7);
		g.gameObject.AddComponent<LineRenderer>();
		// The seven fruits are the colliders their Button_ handlers are named after (in the view's grid).
		foreach (string f in new[] { "Apple", "Banana", "Cherry", "Kiwi", "Orange", "Plum", "Watermelon" })
			Scene.Wire(g, f + "Go", Scene.Button(g, f.ToLowerInvariant()));
	}

	static partial void Game24(AllRefrence r)
	{
		MiniGame24 g = r.ScriptOfGame24;
		BeforeRound(g.Ready, g.Ready_shdw, g.Lvl_failed_textmesh, g.Lvl_failed_textmesh_shdw, null);
		TopRow(g);
		// The soap starts at local (3.5, -0.56) of a board in the middle of the view; three dirt patches above it.
		Scene.Wire(g, "Soap", Scene.Button(g, "Soap_TouchDown"));
		Scene.Put(g.Soap.gameObject, 0f, 0f, 0f, 1.2f, 1.2f, Board(g, 1f));
		for (int i = 0; i < 3; i++) Scene.Put(g.dirt[i], Scene.Spot(g) - 5f + 5f * i, 2.5f, 1f, 2.5f, 2f);
	}

	static partial void Game25(AllRefrence r)
	{
		MiniGame25 g = r.ScriptOfGame25;
		BeforeRound(g.Ready, g.Ready_shdw, g.Lvl_failed_textmesh, g.Lvl_failed_textmesh_shdw, null);
		TopRow(g);
		// Logs 1, 2, 3 at local x 3, 0, -3 of a board, where the rat hops (local y -1.256); each log under its spot.
		Transform board = Board(g, 1f);
		g.Rat.parent = board;
		for (int i = 0; i < 3; i++)
			Scene.Put(Scene.Button(g, "Wood" + (i + 1) + "_TouchDown"), Scene.Spot(g) + 3f - 3f * i, -0.3f, 0f, 2.4f, 0.8f);
	}

	static partial void Game26(AllRefrence r)
	{
		MiniGame26 g = r.ScriptOfGame26;
		BeforeRound(g.Ready, g.Ready_shdw, g.Lvl_failed_textmesh, g.Lvl_failed_textmesh_shdw, null);
		// The rats are the colliders of their handlers (in the view's grid, with the five colour buttons).
		Scene.Wire(g, "Rat1", Scene.Button(g, "Rat1_TouchDown"));
		Scene.Wire(g, "Rat2", Scene.Button(g, "Rat2_TouchDown"));
	}
}

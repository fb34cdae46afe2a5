using UnityEngine;

// Per-game scene values for games 16-20 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	/// <summary>Games 16-20: Ready (and failed) texts, the closed hint board (z 3.5, scale 0), and the Replay, Menu,
	/// Help and Close buttons in the top row (y 5.2) so the play area below stays free for the game's own colliders.</summary>
	static void Frame16to20(MonoBehaviour g, int n)
	{
		float x = GameSpot(n);
		GameObject board = Scene.Put(Scene.Obj(g, "HintBoard"), x, 1f, 3.5f);
		BeforeRound(TextField(g, "Ready"), TextField(g, "Ready_shdw"), TextField(g, "lvl_failed"), TextField(g, "lvl_failed_shdw"), board);
		string[] buttons = { "Replay_TouchDown", "Menu_TouchDown", "Help_TouchDown", "Close" };
		for (int i = 0; i < buttons.Length; i++) Scene.Put(Scene.Button(g, buttons[i]), x - 5.25f + 3.5f * i, 5.2f, 0f, 2f, 0.8f);
	}

	static partial void Game16(AllRefrence r)
	{
		Game16_Script g = r.ScriptOfGame16;
		Frame16to20(g, 16);
		// The hole moves inside a board at the view's centre (y -3 .. 1.4 local); the mouse that pops out of it is
		// the collider of Action_Mouse_cutt_TouchDown, 1.5 wide once the hole has grown to scale 3.
		var field = new GameObject("HoleField");
		Scene.Put(field, GameSpot(16), 0f, 0f, 0f, 0f, Scene.Roots[g].transform);
		GameObject hole = Scene.Put(Scene.Obj(g, "parent_Mouse_hole"), GameSpot(16), 0f, -1f, 0f, 0f, field.transform);
		Scene.Wire(g, "Mouse_cuttt", Scene.Button(g, "Mouse_cutt_TouchDown"));
		g.Mouse_cuttt.transform.parent = hole.transform;
		g.Mouse_cuttt.transform.localPosition = new Vector3(0.01341926f, 0.1506968f, 0.0420451f);
		g.Mouse_cuttt.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		hole.transform.localScale = Vector3.zero;
		g.Mouse_cuttt.AddComponent<TextMesh>().text = "mouse"; // `show` lists it while it is up
		g.Mouse_cuttt.SetActive(false);
		g.hammer.SetActive(false);
	}

	static partial void Game17(AllRefrence r)
	{
		Game17_Script g = r.ScriptOfGame17;
		Frame16to20(g, 17);
		// Two drums 12 apart; the mouse between them slides on x only, clamped to reach within 1 of each.
		float x = GameSpot(17);
		Scene.Put(g.Drum_L.gameObject, x - 6f, 0f, 1f, 2f, 2f);
		Scene.Put(g.Drum_R.gameObject, x + 6f, 0f, 1f, 2f, 2f);
		Scene.Put(g.wave_l, x - 6f, 2f, 1f).SetActive(false);
		Scene.Put(g.wave_r, x + 6f, 2f, 1f).SetActive(false);
		Scene.Put(g.Mouse.gameObject, x, 0f, 1f, 1.5f, 1.5f).AddComponent<BoxCollider>();
		var drag = g.Mouse.gameObject.AddComponent<Mouse_Drag_X_Game17>();
		drag.temp = g;
		drag.min = x - 5f;
		drag.max = x + 5f;
	}

	static partial void Game18(AllRefrence r)
	{
		MiniGame18 g = r.ScriptOfGame18;
		Frame16to20(g, 18);
		// The number buttons 1..10 in two rows under the top row; ten mice stand in a row at the bottom, each Rat inside its
		// RatSet, which breathes (scale_mouse_parent) while the mouse rises and sinks inside it.
		for (int i = 0; i < 10; i++) Scene.Put(Scene.Button(g, (i + 1).ToString()), GameSpot(18) - 5f + 2.5f * (i % 5), i < 5 ? 3.4f : 1.8f, 0f, 2f, 1.2f);
		Scene.Resize(g, "Rat", 10);
		Scene.Resize(g, "RatSet", 10);
		for (int i = 0; i < 10; i++)
		{
			Scene.Put(g.RatSet[i], GameSpot(18) - 6.3f + 1.4f * i, -3f, 0f).AddComponent<scale_mouse_parent>().breathing = new PRIDALIN.PRIDALINAnimationCurve();
			Scene.Put(g.Rat[i], GameSpot(18) - 6.3f + 1.4f * i, -3f + 1.131391f, 3.97667f, 0f, 0f, g.RatSet[i].transform);
			g.Rat[i].AddComponent<TextMesh>().text = "mouse"; // what a player counts; `show` lists it
			g.RatSet[i].SetActive(false);
		}
		Scene.Put(g.CorrectAnswer.gameObject, GameSpot(18) + 5f, -1.5f, 0f);
		Scene.Put(g.CorrectAnswer_shdw.gameObject, GameSpot(18) + 5f, -1.5f, 0.1f);
	}

	static partial void Game19(AllRefrence r)
	{
		Game19_script g = r.ScriptOfGame19;
		Frame16to20(g, 19);
		// Everything the mouse meets lies in the plane z -6, where the drag puts it; the stones stand between cheeses.
		float x = GameSpot(19);
		GameObject mouse = Scene.Put(g.Mouse.gameObject, x - 6f, 0f, -6f);
		mouse.AddComponent<BoxCollider>();
		mouse.AddComponent<MouseCallBack>();
		float[,] cheese = { { -3f, 3f }, { 0f, -1.5f }, { 3f, 3f }, { 6f, 0f }, { 3f, -2f } };
		for (int i = 0; i < 5; i++) Scene.Put(g.Cheese[i], x + cheese[i, 0], cheese[i, 1], -6f);
		Transform[] stones = { g.Stone1, g.Stone2, g.Stone3 };
		float[,] stone = { { -1.5f, 0.75f }, { 1.5f, 0.75f }, { 4.5f, 1.5f } };
		for (int i = 0; i < 3; i++) Scene.Put(stones[i].gameObject, x + stone[i, 0], stone[i, 1], -6f).AddComponent<BoxCollider>();
	}

	static partial void Game20(AllRefrence r)
	{
		Game20_script g = r.ScriptOfGame20;
		Frame16to20(g, 20);
		// The five coloured mice are the colliders of Action_Blue .. Action_Yellow, in Color_names_string's order.
		for (int i = 0; i < 5; i++)
		{
			Object.DestroyImmediate(g.colored_mouses[i]);
			g.colored_mouses[i] = Scene.Put(Scene.Button(g, g.Color_names_string[i]), GameSpot(20) - 5f + 2.5f * i, 0.5f, 0f, 1.5f, 1.5f);
		}
		Scene.Put(g.Color_name_Textmesh.gameObject, GameSpot(20), 3f, 0f);
		g.Color_name_Textmesh.text = g.Color_name_Textmesh_shdw.text = "?";
	}
}

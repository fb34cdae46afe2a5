using System.Linq;
using UnityEngine;

// Per-game scene values for games 6-10 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	static partial void Game6(AllRefrence r)
	{
		Game6_script g = r.ScriptOfGame6;
		float x = GameSpot(6);
		BeforeRound(g.Ready, g.Ready_shdw, g.Lvl_failed_textmesh, g.Lvl_failed_textmesh_shdw, g.HintBoard);
		// Three lanes: each mouse (the collider of its Action_MiceN_TouchDown) waits on the left and runs
		// 12 units right to its target in 2 s; the other buttons sit in a row above the lanes.
		for (int i = 1; i <= 3; i++)
		{
			float y = 5.4f - 2.2f * i;
			GameObject mouse = Scene.Put(Scene.Button(g, "Mice" + i + "_TouchDown"), x - 6f, y, 0f, 2f, 2f);
			Scene.Wire(g, "mouse" + i, mouse);
			Scene.Put(Scene.Obj(g, "mouse" + i + "_frame"), x - 6f, y, -0.1f, 0f, 0f, mouse.transform);
			Scene.Put(Scene.Obj(g, "target" + i), x + 6f, y, 0f);
			Renderer arrow = (Renderer)typeof(Game6_script).GetField("arrow" + i).GetValue(g);
			Scene.Put(arrow.gameObject, x + 6f, y + 1.2f, 0f).GetComponent<Renderer>().enabled = false;
		}
		Row0610(g, x, "Help_TouchDown", "Close", "Replay_TouchDown", "Menu_TouchDown");
		Scene.Put(g.rectOriginal.gameObject, x, -3.2f, 1f, 14f, 1.4f);
		// Editor gizmos (the stand-in draws nothing): red marks on the targets, and on mouse 1.
		GameObject gizmos = Scene.Put(new GameObject("Gizmos"), x, 1f, 0f, 0f, 0f, Scene.Roots[g].transform);
		Gizzzz_game6 marks = gizmos.AddComponent<Gizzzz_game6>();
		marks.target1 = g.target1; marks.target2 = g.target2; marks.target3 = g.target3;
		Gizzzz all = gizmos.AddComponent<Gizzzz>();
		all.target_mouse = g.mouse1; all.target2 = g.target2; all.target3 = g.target3; all.target4 = g.target1;
	}

	static partial void Game7(AllRefrence r)
	{
		Game7_script g = r.ScriptOfGame7;
		BeforeRound(g.Ready, g.Ready_shdw, null, null, g.HintBoard);
		// The 27 mice are the colliders of Action_Mouse1..27_TouchDown (laid out in the view's grid); each
		// one's body is recoloured (to_change_color) and carries its blinking eyes (mouse_eye_anime).
		foreach (GameObject old in g.Mouses) Object.DestroyImmediate(old);
		foreach (Renderer old in g.to_change_color) Object.DestroyImmediate(old.gameObject);
		g.Mouses = Enumerable.Range(1, 27).Select(i => Scene.Button(g, "Mouse" + i + "_TouchDown")).ToArray();
		g.to_change_color = g.Mouses.Select(m => m.GetComponent<Renderer>()).ToArray();
		Scene.Resize(g, "mouse_eye_anime", 27);
		for (int i = 0; i < 27; i++)
		{
			Vector3 p = g.Mouses[i].transform.position;
			Scene.Put(g.mouse_eye_anime[i].gameObject, p.x, p.y, -0.1f, 0f, 0f, g.Mouses[i].transform);
		}
	}

	static partial void Game8(AllRefrence r)
	{
		Game8_script g = r.ScriptOfGame8;
		float x = GameSpot(8);
		BeforeRound(g.Ready, g.Ready_shdw, null, null, g.HintBoard);
		Scene.Wire(g, "True_button", Scene.Button(g, "True"));
		Scene.Wire(g, "False_button", Scene.Button(g, "False"));
		// The question "a + b = c" and the count of right answers, below the buttons.
		TextMesh[] q = { g.Number1, g.Number2, g.Addition_ans }, qs = { g.Number1_shdw, g.Number2_shdw, g.Addition_ans_shdw };
		for (int i = 0; i < 3; i++)
		{
			q[i].text = qs[i].text = "?";
			Scene.Put(q[i].gameObject, x - 3f + 3f * i, 0.5f, 0f);
			Scene.Put(qs[i].gameObject, x - 3f + 3f * i + 0.05f, 0.45f, 0.1f);
		}
		g.Correct_ans.text = g.Correct_ans_shdw.text = "0";
		Scene.Put(g.Correct_ans.gameObject, x + 5f, 0.5f, 0f);
		Scene.Put(g.Correct_ans_shdw.gameObject, x + 5.05f, 0.45f, 0.1f);
	}

	static partial void Game9(AllRefrence r)
	{
		Game9_script g = r.ScriptOfGame9;
		BeforeRound(g.Ready, g.Ready_shdw, null, null, g.HintBoard);
		// The road (Child_) lies to the right: the car (the collider of Action_Car) starts at x 227, 15 units
		// left of it, and the camera rides on the car once it is 13.5 units left of it (1.5 units driven).
		GameObject road = Scene.Put(Scene.Obj(g, "Child_"), 242f, 1f, 0f);
		Scene.Put(Scene.Obj(g, "Car"), 227f, -1f, -6f, 2f, 1.2f, road.transform);
		Scene.Put(Scene.Obj(g, "back_tyre"), 226.4f, -1.6f, -6.1f, 0f, 0f, g.Car);
		Scene.Put(Scene.Obj(g, "front_tyre"), 227.6f, -1.6f, -6.1f, 0f, 0f, g.Car);
		// The hint board opens at the car's x along the road.
		Scene.Put(g.HintBoard, 227f, 1f, 3.5f, 0f, 0f, road.transform);
		Scene.Wire(g, "Replay_buttom", Scene.Button(g, "Replay_TouchDown"));
		Scene.Put(g.rectOriginal.gameObject, 227f, -3f, 1f, 14f, 2f);
	}

	static partial void Game10(AllRefrence r)
	{
		Game10_script g = r.ScriptOfGame10;
		float x = GameSpot(10);
		BeforeRound(g.Ready, g.Ready_shdw, null, null, g.HintBoard);
		// The mouse (the collider of Action_Mouse) starts at the shader's start x, below the buttons' row.
		GameObject mouse = Scene.Put(Scene.Button(g, "Mouse"), 264.367f, 0.3f, 0f, 1f, 1f);
		Scene.Wire(g, "Jumper_Mouse", mouse);
		Scene.Wire(g, "replay_Button", Scene.Button(g, "Replay_TouchDown"));
		// The power bar goes up and down on its panel between world y 0.3 and 3.8: the jump length.
		GameObject panel = Scene.Put(Scene.Obj(g, "complete_power_panel"), x + 7f, 0f, 1f, 0f, 0f, g.minigame);
		Scene.Put(g.Cheese_power.gameObject, x + 7f, 0.3f, 1f, 0f, 0f, panel.transform);
		Scene.Put(g.Target_cheese_power.gameObject, x + 7f, 3.8f, 1f, 0f, 0f, panel.transform);
		Scene.Put(g.Distance.gameObject, x, -0.8f, 0f, 0f, 0f, g.minigame);
		Scene.Put(g.Distance_shdw.gameObject, x + 0.05f, -0.85f, 0.1f, 0f, 0f, g.Distance.transform);
		Scene.Put(g.written_distance.gameObject, x - 2f, -0.8f, 0f, 0f, 0f, g.minigame);
		g.Distance.text = g.Distance_shdw.text = "0.0";
		Gizzzz_Gmae10 mark = Scene.Put(new GameObject("Gizmos"), x, 1f, 0f, 0f, 0f, Scene.Roots[g].transform).AddComponent<Gizzzz_Gmae10>();
		mark.target1 = g.Target_cheese_power;
	}

	/// <summary>Buttons in a row along the top of the view, clear of the play area.</summary>
	static void Row0610(MonoBehaviour g, float x, params string[] names)
	{
		for (int i = 0; i < names.Length; i++)
			Scene.Put(Scene.Button(g, names[i]), x - 6f + 12f * i / (names.Length - 1), 5.2f, 0f);
	}
}

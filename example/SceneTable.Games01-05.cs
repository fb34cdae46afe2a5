using UnityEngine;

// Per-game scene values for games 1-5 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	static partial void Game1(AllRefrence r)
	{
		Game1_Script g = r.ScriptOfGame1;
		// The mouse (field Mice_game1) is the collider of Action_Mice_Game1; mousecollider is its collider.
		Scene.Wire(g, "mousecollider", Scene.Button(g, "Mice_Game1"));
		Scene.Resize(g, "Lips_Text", 4);
		BeforeRound(g.Ready, g.ReadyShadow, g.Lvl_failed_textmesh, g.Lvl_failed_textmesh_Shdw, g.HintBoard);
		g._Timer.text = g._TimerShadow.text = "0.000";
		g.Mice_game1.GetComponent<Renderer>().material.mainTexture = g.mice_default_color;
	}

	static partial void Game2(AllRefrence r)
	{
		Game2_Script g = r.ScriptOfGame2;
		// Each mouse is the collider of its handler; the third tap hides it.
		Scene.Wire(g, "Mice1", Scene.Button(g, "Mice1_game2"));
		Scene.Wire(g, "Mice2", Scene.Button(g, "Mice2_game2"));
		Scene.Wire(g, "Mice3", Scene.Button(g, "Mice3_game2"));
		BeforeRound(g.Ready, g.ReadySdw, null, null, g.HintBoard);
		g._Timer.text = g._TimerSdw.text = "0.000";
		foreach (TextMesh t in new[] { g.Counter_OnHead_Mice1, g.Counter_OnHead_Mice1Sdw, g.Counter_OnHead_Mice2, g.Counter_OnHead_Mice2Sdw, g.Counter_OnHead_Mice3, g.Counter_OnHead_Mice3Sdw })
			t.text = "0";
	}

	static partial void Game3(AllRefrence r)
	{
		Game3_Script g = r.ScriptOfGame3;
		Scene.Wire(g, "mice1", Scene.Button(g, "Game3_Mice1"));
		Scene.Wire(g, "mice2", Scene.Button(g, "Game3_Mice2"));
		BeforeRound(g.Ready, g.Ready_shdw, g.Lvl_failed_textmesh, g.Lvl_failed_textmesh_shdw, g.HintBoard);
		g._Timer.text = g._Timer_shdw.text = "0.000";
		g.Counter_OnHead_Mice1.text = g.Counter_OnHead_Mice1_shdw.text = g.Counter_OnHead_Mice2.text = g.Counter_OnHead_Mice2_shdw.text = "0";
		g.Counter_OnHead_Mice1.color = g.Counter_OnHead_Mice2.color = Color.black;
	}

	static partial void Game4(AllRefrence r)
	{
		Game4_Script g = r.ScriptOfGame4;
		float x = GameSpot(4);
		// The jumping mouse is the collider of Action_Mice2_TouchDown. It loops between its start spot
		// (x 95.5, where LateUpdate faces it left) and (85, 0.5, -6), below the row of buttons.
		GameObject mouse = Scene.Button(g, "Mice2_TouchDown");
		Scene.Wire(g, "mice_jumping", mouse);
		Scene.Put(mouse, 95.5f, 0.5f, -6f);
		mouse.transform.localScale = new Vector3(-2.5f, 2.5f, 2.5f);
		// The other mouse sits in the middle; its eyes loop to the spots OnEnable gives them.
		Scene.Put(Scene.Obj(g, "mouse_1_frame"), x, -1.2f, -6f);
		Scene.Put(g.left_eye.gameObject, 89.7112f, -1.20607f, -6.15516f);
		Scene.Put(g.right_eye.gameObject, 90.15838f, -1.064888f, -6.159846f);
		BeforeRound(g.Ready, g.Ready_shdw, g.Lvl_failed, g.Lvl_failed_shdw, g.HintBoard);
		g._Timer.text = g._Timer_shdw.text = "0.000";
		g._Timer.color = Color.black;
	}

	static partial void Game5(AllRefrence r)
	{
		Game5_script g = r.ScriptOfGame5;
		// Seven digits are drawn and shown.
		foreach (string a in new[] { "random_number_textmesh_array", "random_number_textmesh_array_shdw", "random_number_int_array", "random_number_string_array" })
			Scene.Resize(g, a, 7);
		for (int i = 0; i < 7; i++)
		{
			g.random_number_string_array[i] = g.random_number_textmesh_array[i].text = g.random_number_textmesh_array_shdw[i].text = "?";
			g.random_number_textmesh_array[i].color = Color.red;
			Scene.Put(g.random_number_textmesh_array[i].gameObject, GameSpot(5) - 3f + i, -0.9f, 0f);
		}
		BeforeRound(g.Ready, g.Ready_shdw, g.Lvl_failed_textmesh, g.Lvl_failed_textmesh_shdw, g.HintBoard);
		g._Timer.text = g._Timer_shdw.text = "0.000";
		g._Timer.color = Color.black;
	}
}

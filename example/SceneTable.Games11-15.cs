using UnityEngine;

// Per-game scene values for games 11-15 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	static partial void Game11(AllRefrence r)
	{
		Game11_script g = r.ScriptOfGame11;
		// Eight mice, each the collider of its Action_Mouse_N_TouchDown, with its number above it.
		g.mouses = Handlers(g, g.mouses, "Mouse_{0}_TouchDown", 8);
		foreach (string f in new[] { "array_stored", "Unsorted_array", "Number_strings", "Numbers_TextMeshes", "Numbers_TextMeshes_Shdw" })
			Scene.Resize(g, f, 8);
		for (int i = 0; i < 8; i++)
		{
			Vector3 p = g.mouses[i].transform.position;
			g.Number_strings[i] = g.Numbers_TextMeshes[i].text = g.Numbers_TextMeshes_Shdw[i].text = "?";
			Scene.Put(g.Numbers_TextMeshes[i].gameObject, p.x, p.y + 0.9f, 0f);
			Scene.Put(g.Numbers_TextMeshes_Shdw[i].gameObject, p.x, p.y + 0.9f, 0.1f);
		}
		BeforeRound(g.Ready, g.Ready_shdw, g.lvl_failed, g.lvl_failed_shdw, null);
	}

	static partial void Game12(AllRefrence r)
	{
		Game12_script g = r.ScriptOfGame12;
		float x = GameSpot(12);
		// The mouse in the middle wears the colour: its material is the one the game retextures.
		GameObject mouse = Scene.Put(Scene.Button(g, "Mouse_color_TouchDown"), x, 0.2f, 0f, 1.6f, 1.6f);
		g.Mouse_color_mat = mouse.GetComponent<Renderer>().sharedMaterial;
		Scene.Resize(g, "_Color_images", 6);
		for (int i = 0; i < 6; i++) g._Color_images[i].name = g.Color_names_string[i];
		g._Color_text.text = g._Color_text_shdw.text = "?";
		Scene.Put(g._Color_text.gameObject, x, 1.3f, 0f);
		Scene.Put(g._Color_text_shdw.gameObject, x, 1.3f, 0.1f);
		g._Timer.color = Color.black;
		BeforeRound(g.Ready, g.Ready_shdw, g.lvl_failed, g.lvl_failed_shdw, null);
	}

	static partial void Game13(AllRefrence r)
	{
		Game13_script g = r.ScriptOfGame13;
		float x = GameSpot(13);
		// The pump handle rests between its low (1.2) and high (2.6) stops, beside the row of buttons;
		// dragging it up past 2.45 and down to 1.4 is one stroke.
		GameObject handle = Scene.Put(Scene.Obj(g, "Pump_handle"), x + 3.5f, 2f, 0f, 1f, 0.6f);
		handle.AddComponent<BoxCollider>();
		handle.AddComponent<AudioSource>();
		Pump_Drag_Game13 pump = handle.AddComponent<Pump_Drag_Game13>();
		pump.temp = g;
		pump.min = 1.2f;
		pump.max = 2.6f;
		// The mouse swells beside the pump and flies up out of view.
		Scene.Put(Scene.Obj(g, "Mouse"), x - 3f, 0f, 1f);
		Scene.Put(Scene.Obj(g, "target_Mouse_anime"), x - 3f, 9f, 1f);
		BeforeRound(g.Ready, g.Ready_shdw, null, null, null);
	}

	static partial void Game14(AllRefrence r)
	{
		Game14_script g = r.ScriptOfGame14;
		float x = GameSpot(14);
		// The parachuting mouse hangs under the row of buttons; its button swings with it.
		GameObject mouse = Scene.Put(Scene.Obj(g, "Mouse"), x, 0.3f, 1f);
		GameObject button = Scene.Put(Scene.Button(g, "Mouse_TouchDown"), x, 0.3f, 0f, 1.6f, 1.6f, mouse.transform);
		Scene.Wire(g, "Mouse_button_", button);
		Scene.Put(g.Parachute.gameObject, x, 1.4f, 1f, 0f, 0f, mouse.transform);
		Scene.Put(Scene.Obj(g, "Landing_Target"), x, -0.6f, 1f);
		Scene.Put(g.Landing_Pad, x, -0.9f, 1f).SetActive(false);
		BeforeRound(g.Ready, g.Ready_shdw, null, null, null);
	}

	static partial void Game15(AllRefrence r)
	{
		Game15_script g = r.ScriptOfGame15;
		float x = GameSpot(15);
		// The beam is the LineRenderer on the script's own object (OnEnable takes it from there).
		Scene.Wire(g, "beam", g.gameObject);
		// Eight cheese pieces on a ring of radius 2.2 that spins around the mouse, shown with the mouse
		// (hidden until the Ready tap: "showing the mouse makes the cheese reachable"); each piece keeps
		// the rotation it has when first shown while the ring turns. The other buttons sit in a row above it.
		Scene.Put(g.Mouse, x, 1.6f, 0.5f);
		GameObject ring = Scene.Put(Scene.Obj(g, "Cheese_Parent"), x, 1.6f, 1f, 0f, 0f, g.Mouse.transform);
		g.Cheese_Button = Handlers(g, g.Cheese_Button, "Cheese{0}_TouchDown", 8);
		for (int i = 0; i < 8; i++)
		{
			float a = i * Mathf.PI / 4f;
			Scene.Put(g.Cheese_Button[i], x + 2.2f * Mathf.Sin(a), 1.6f + 2.2f * Mathf.Cos(a), 0f, 1f, 1f, ring.transform).AddComponent<chesse_rotation_zero>();
		}
		string[] row = { "Replay_TouchDown", "Menu_TouchDown", "Help_TouchDown", "Close" };
		float[] at = { -6f, -4f, 4f, 6f };
		for (int i = 0; i < row.Length; i++) Scene.Put(Scene.Button(g, row[i]), x + at[i], 5.2f, 0f, 1.6f, 1f);
		Scene.Put(g.mouth.gameObject, x, 1.9f, 0.5f, 0f, 0f, g.Mouse.transform);
		g.Mouse.SetActive(false);
		BeforeRound(g.Ready, g.Ready_shdw, null, null, null);
	}

	/// <summary>The colliders of handlers format(1..n) in place of an array's blank placeholders.</summary>
	static GameObject[] Handlers(MonoBehaviour g, GameObject[] old, string format, int n)
	{
		var a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = Scene.Button(g, string.Format(format, i + 1));
		foreach (GameObject o in old) if (o && System.Array.IndexOf(a, o) < 0) Object.DestroyImmediate(o);
		return a;
	}
}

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
		g.Ready.text = g.ReadyShadow.text = "Ready";
		g.Lvl_failed_textmesh.text = g.Lvl_failed_textmesh_Shdw.text = "Level failed";
		g.Lvl_failed_textmesh.GetComponent<Renderer>().enabled = g.Lvl_failed_textmesh_Shdw.GetComponent<Renderer>().enabled = false;
	}

	static partial void Game2(AllRefrence r)
	{
	}

	static partial void Game3(AllRefrence r)
	{
	}

	static partial void Game4(AllRefrence r)
	{
	}

	static partial void Game5(AllRefrence r)
	{
	}
}

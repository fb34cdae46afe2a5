using UnityEngine;

// Per-game scene values for games 11-15 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	static partial void Game11(AllRefrence r)
	{
	}

	static partial void Game12(AllRefrence r)
	{
	}

	static partial void Game13(AllRefrence r)
	{
	}

	static partial void Game14(AllRefrence r)
	{
	}

	static partial void Game15(AllRefrence r)
	{
	}
}

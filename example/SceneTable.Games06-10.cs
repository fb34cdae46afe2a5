using UnityEngine;

// Per-game scene values for games 6-10 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	static partial void Game6(AllRefrence r)
	{
	}

	static partial void Game7(AllRefrence r)
	{
	}

	static partial void Game8(AllRefrence r)
	{
	}

	static partial void Game9(AllRefrence r)
	{
	}

	static partial void Game10(AllRefrence r)
	{
	}
}

using UnityEngine;

// Per-game scene values for games 16-20 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	static partial void Game16(AllRefrence r)
	{
	}

	static partial void Game17(AllRefrence r)
	{
	}

	static partial void Game18(AllRefrence r)
	{
	}

	static partial void Game19(AllRefrence r)
	{
	}

	static partial void Game20(AllRefrence r)
	{
	}
}

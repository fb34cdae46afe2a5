using UnityEngine;

// Per-game scene values for games 21-26 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	static partial void Game21(AllRefrence r)
	{
	}

	static partial void Game22(AllRefrence r)
	{
	}

	static partial void Game23(AllRefrence r)
	{
	}

	static partial void Game24(AllRefrence r)
	{
	}

	static partial void Game25(AllRefrence r)
	{
	}

	static partial void Game26(AllRefrence r)
	{
	}
}

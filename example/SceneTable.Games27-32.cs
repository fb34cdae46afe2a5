using UnityEngine;

// Per-game scene values for games 27-32 (see SceneTable.cs): positions, array lengths, wiring.
public static partial class SceneTable
{
	static partial void Game27(AllRefrence r)
	{
	}

	static partial void Game28(AllRefrence r)
	{
	}

	static partial void Game29(AllRefrence r)
	{
	}

	static partial void Game30(AllRefrence r)
	{
	}

	static partial void Game31(AllRefrence r)
	{
	}

	static partial void Game32(AllRefrence r)
	{
	}
}

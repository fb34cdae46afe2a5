using System;
using System.IO;
using UnityEngine;

/// <summary>A fresh game for one test: its own prefs folder, the scene built, a few frames run.</summary>
public static class Play
{
	/// <summary>Sets a fresh prefs folder; prefs written before Start are what the game finds saved.</summary>
	public static void FreshPrefs()
	{
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "prefs", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerPrefs.HostForget();
	}

	public static Host Start(out AllRefrence r)
	{
		r = Scene.Build();
		Engine.Step(5);
		return new Host();
	}

	/// <summary>A fresh game opened from Home on the level button of game <paramref name="n"/>, as a player reaches it:
	/// swiped to its board, which (boards 2-4) this call unlocked beforehand by saving the value Action_UnlockN saves.</summary>
	public static Host Open(int n, out AllRefrence r)
	{
		FreshPrefs();
		int board = (n - 1) / 8 + 1;
		if (board > 1) PlayerPrefs.SetInt("Transparent" + board, board * 111);
		PlayerPrefs.Save();
		Host host = Start(out r);
		host.Run("click Play");
		ToBoard(host, board);
		host.Run("click " + n);
		return host;
	}

	/// <summary>Swipes the open Menu from board 1 to <paramref name="board"/>, once its first 2 s have passed.</summary>
	public static void ToBoard(Host host, int board)
	{
		host.Run("wait 2.1");
		for (int b = 1; b < board; b++)
		{
			host.Run("drag rectorg -110 -2.5");
			host.Run("wait 0.7");
		}
	}

	/// <summary>Opens Game 1 from Home and wins a round of it (a tap 0.1 s after the mouse changes colour).</summary>
	public static void WinGame1(Host host, AllRefrence r)
	{
		host.Run("click Play");
		host.Run("click 1");
		host.Run("click rectOriginal");
		for (int i = 0; i < 500 && !r.ScriptOfGame1.started_the_timer; i++) host.Run("wait 0.02");
		host.Run("wait 0.1");
		host.Run("click Mice_Game1");
		host.Run("wait 5");
	}
}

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

	/// <summary>A fresh game opened from Home on the level button of game <paramref name="n"/>.</summary>
	public static Host Open(int n, out AllRefrence r)
	{
		FreshPrefs();
		Host host = Start(out r);
		host.Run("click Play");
		host.Run("click " + n);
		return host;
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

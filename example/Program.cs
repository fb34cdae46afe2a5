using System;
using UnityEngine;

/// <summary>
/// Builds the scene, starts it on Home, then reads typed commands from standard input, one a line,
/// and prints each result: click NAME, drag NAME X Y, key NAME, wait SECONDS, show, prefs, quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scene.Build();
		// The maker's always-present tools, on one object of the scene: End opens the bug reporter, Delete
		// sends a support screenshot to TheHandler, which listens on this machine for a devuser only.
		// Only the program places them: the tests build the scene many times and add the tools they need.
		var tools = new GameObject("PRIDALIN Tools");
		tools.AddComponent<PRIDALIN.BugReportListener>();
		tools.AddComponent<PRIDALINQueryClient>().serverAddress = "127.0.0.1";
		tools.AddComponent<TheHandler>();
		Engine.Step(5);
		var host = new Host();
		string line;
		while (!Application.HostQuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			Console.WriteLine("> " + line.Trim());
			Console.WriteLine(host.Run(line));
		}
		if (Application.HostQuitRequested) Console.WriteLine("the game quit");
		// Quitting disables the scene's scripts, as Unity does: TheHandler stops listening.
		tools.SetActive(false);
	}
}

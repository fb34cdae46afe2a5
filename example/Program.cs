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
	}
}

using System.Linq;
using UnityEngine;
using Xunit;
public class ZzScratch
{
	[Fact]
	public void Dump()
	{
		Play.FreshPrefs();
		AllRefrence r;
		Host host = Play.Start(out r);
		foreach (int n in new[] { 21, 22, 23, 24, 25, 26 })
		{
			foreach (string l in new[] { "click Play", "click " + n, "click rectOriginal", "click Help_TouchDown", "wait 0.6", "click Close", "wait 0.6", "click Replay_TouchDown", "wait 0.3", "click rectOriginal", "wait 1", "key Escape", "key Escape" }) host.Run(l);
		}
		System.IO.File.WriteAllText("/tmp/g2x/msgs.txt", string.Join("\n", Debug.HostMessages.Distinct()));
	}
}

using UnityEngine;
using Xunit;
public class Dbg27
{
	[Fact]
	public void D()
	{
		AllRefrence r;
		Host host = Games27to32.Open(29, out r);
		var g = r.ScriptOfGame29;
		string log = "";
		for (int i = 0; i < 12; i++)
		{
			log += host.Run("drag wheel 840 -3.5") + " x=" + g.cycle.localPosition.x + " ms=" + g.movespeed + " diff=" + g.diff + " t=" + Time.time + "\n";
			for (int k = 0; k < 6; k++) { host.Run("wait 0.1"); log += "   x=" + g.cycle.localPosition.x + " ms=" + g.movespeed + "\n"; }
		}
		System.IO.File.WriteAllText("/tmp/g27/d.txt", log);
	}
}

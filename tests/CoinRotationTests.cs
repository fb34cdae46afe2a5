/*
 * Wins game 1 from fresh preferences, then checks that every coin on the score screen turns 15
 * degrees about y in three engine steps, or five degrees a frame.
 */
using UnityEngine;
using Xunit;

public class CoinRotationTests
{
	[Fact]
	public void TheScoreScreensCoinsTurnFiveDegreesAFrame()
	{
		Play.FreshPrefs();
		AllRefrence r;
		Host host = Play.Start(out r);
		Play.WinGame1(host, r);
		Assert.Contains("(Score)", host.Show());
		foreach (GameObject coin in r.ScriptOfScore.Coins)
		{
			float before = coin.transform.localEulerAngles.y;
			Engine.Step(3);
			// Adding 360 before the remainder keeps a wrapped turn positive: going from 350 to 5
			// degrees gives (5 - 350 + 360) % 360 = 15.
			Assert.Equal(15f, (coin.transform.localEulerAngles.y - before + 360f) % 360f, 2);
		}
	}
}

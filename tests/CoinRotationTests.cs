using UnityEngine;
using Xunit;

public class CoinRotationTests
{
	[Fact]
	public void TurnsFiveDegreesAFrame()
	{
		Play.FreshPrefs();
		Engine.Reset();
		var coin = new GameObject("Coin").AddComponent<CoinRotation>();
		Engine.Step(3);
		Assert.Equal(15f, coin.transform.eulerAngles.y, 3);
	}
}

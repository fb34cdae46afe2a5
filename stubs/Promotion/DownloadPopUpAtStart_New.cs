using UnityEngine;

// Plain stand-in for the promotion service's download popup: closing destroys it; a store request is only counted.
public class DownloadPopUpAtStart_New : MonoBehaviour
{
	/// <summary>How many times the store was asked to open (stand-in's own).</summary>
	public int MarketRequests;

	public void AnimateUpAndDestroy()
	{
		Destroy(gameObject);
	}

	public void OpenGameInMarket()
	{
		MarketRequests++;
	}
}

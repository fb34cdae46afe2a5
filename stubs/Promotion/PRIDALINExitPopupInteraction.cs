// Plain stand-in for the promotion service's exit-popup hook: it only records whether the Home view is showing.
public static class PRIDALINExitPopupInteraction
{
	/// <summary>True between HomeViewStarted and HomeViewEnded (stand-in's own).</summary>
	public static bool HomeViewShowing;

	public static void HomeViewStarted()
	{
		HomeViewShowing = true;
	}

	public static void HomeViewEnded()
	{
		HomeViewShowing = false;
	}
}

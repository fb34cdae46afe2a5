// Plain stand-in for the maker's ad service: no ads are shown; an interstitial request is only counted.
namespace PRIDALIN.Ads
{
	public class PRIDALINAdmanager
	{
		static PRIDALINAdmanager instance;
		public static PRIDALINAdmanager Instance { get { if (instance == null) instance = new PRIDALINAdmanager(); return instance; } }

		/// <summary>How many interstitials were requested (stand-in's own).</summary>
		public int InterstitialRequests;

		public void StartInterstitial()
		{
			InterstitialRequests++;
		}
	}
}

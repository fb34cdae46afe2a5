// Plain stand-in for the maker's cross-promotion service: nothing is promoted; the call is only counted.
namespace PRIDALIN.Promotion
{
	public class PRIDALINPromotion
	{
		static PRIDALINPromotion instance;
		public static PRIDALINPromotion Instance { get { if (instance == null) instance = new PRIDALINPromotion(); return instance; } }

		/// <summary>How many times the game announced its start (stand-in's own).</summary>
		public int GameStarts;

		public void AtGameStart()
		{
			GameStarts++;
		}
	}
}

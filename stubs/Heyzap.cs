// Stand-in for the Heyzap ads SDK: ad services are not rebuilt. It never has an ad to show and shows nothing.
namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start (string publisherId, int options) {
		}
	}

	public static class HZInterstitialAd {
		public static bool IsAvailable () {
			return false;
		}

		public static void Show () {
		}
	}
}

// Stand-in for the Chartboost ads SDK: ad services are not rebuilt. It is never initialized and shows nothing.
namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation HomeScreen = new CBLocation ();
	}

	public static class Chartboost {
		public static bool isInitialized () {
			return false;
		}

		public static void showInterstitial (CBLocation location) {
		}
	}
}

// Stand-in for the AppLovin ads SDK: ad services are not rebuilt. It never has an ad to show and shows nothing.
public static class AppLovin {
	public static void InitializeSdk () {
	}

	public static void PreloadInterstitial () {
	}

	public static bool HasPreloadedInterstitial () {
		return false;
	}

	public static void ShowInterstitial () {
	}
}

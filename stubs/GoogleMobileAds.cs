// Stand-in for the Google Mobile Ads sample script on the "Admob" object: ad services are not rebuilt.
// It never has an ad to show and shows nothing; only the members that the game calls.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void RequestBanner () {
	}

	public void RequestInterstitial () {
	}

	public void RequestNativeExpressAdViewLarge () {
	}

	public void RequestNativeExpressAdViewSmall () {
	}

	public void DestroyNativeExpressAdViewLarge () {
	}

	public void DestroyNativeExpressAdViewSmall () {
	}

	public void ShowNativeExpressAdViewSmall () {
	}

	public void ShowInterstitial () {
	}

	public bool IsInterstitialLoaded () {
		return false;
	}
}

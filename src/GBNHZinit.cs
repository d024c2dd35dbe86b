/*
 * Starts the ad SDK, optionally opens its mediation test suite, and prefetches an interstitial.
 */
using UnityEngine;
using Heyzap;

public class GBNHZinit : MonoBehaviour {

	public bool testAds = false;
	void Start () {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 1);
		Debug.Log ("HEYZAP IS LOADED");
		if (testAds == true) {HeyzapAds.ShowMediationTestSuite ();}
		HZInterstitialAd.Fetch();
	}

}

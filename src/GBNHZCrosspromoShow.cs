/*
 * Fetches a cross-promo interstitial at start, shows it after loadTimer unscaled seconds, then
 * destroys itself so it shows once.
 */
using UnityEngine;
using Heyzap;

public class GBNHZCrosspromoShow : MonoBehaviour {

	public float loadTimer = 3f;

	void Start () {
		HZInterstitialAd.Fetch("crosspromo");

	}
	void Update () {
		loadTimer -= Time.unscaledDeltaTime;
		if (loadTimer < 0) {
			HZInterstitialAd.ShowWithOptions (new HZShowOptions { Tag = "crosspromo" });
			Destroy (gameObject);
		}
	}
}

// Stand-in for the Heyzap ad SDK: a fetched ad is available at once, and showing it prints it
// and reports "show" then "hide" to the display listener. There is no ad network behind it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void start(string publisherId, int options) => Debug.Log("Heyzap started for " + publisherId);
		public static void ShowMediationTestSuite() => Debug.Log("Heyzap mediation test suite opened");
	}

	public class HZShowOptions
	{
		public string Tag = Ads.DefaultTag;
	}

	class Ads
	{
		public const string DefaultTag = "default";
		readonly string kind;
		readonly HashSet<string> available = new HashSet<string>();
		public Action<string, string> listener;

		public Ads(string kind)
		{
			this.kind = kind;
		}

		public void Fetch(string tag) => available.Add(tag);
		public bool IsAvailable(string tag) => available.Contains(tag);

		public void Show(string tag)
		{
			if (!available.Remove(tag))
				return;
			listener?.Invoke("show", tag);
			Debug.Log("Showing " + kind + " ad " + tag);
			listener?.Invoke("hide", tag);
		}
	}

	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);
		static readonly Ads ads = new Ads("interstitial");

		public static void Fetch(string tag = Ads.DefaultTag) => ads.Fetch(tag);
		public static bool IsAvailable() => ads.IsAvailable(Ads.DefaultTag);
		public static void Show() => ads.Show(Ads.DefaultTag);
		public static void ShowWithOptions(HZShowOptions options) => ads.Show(options.Tag);
		public static void SetDisplayListener(AdDisplayListener listener) => ads.listener = (state, tag) => listener(state, tag);
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);
		static readonly Ads ads = new Ads("rewarded");

		public static void Fetch() => ads.Fetch(Ads.DefaultTag);
		public static bool IsAvailable() => ads.IsAvailable(Ads.DefaultTag);
		public static void Show() => ads.Show(Ads.DefaultTag);
		public static void SetDisplayListener(AdDisplayListener listener) => ads.listener = (state, tag) => listener(state, tag);
	}
}

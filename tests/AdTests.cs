/*
 * Checks the ad start-up, the interstitial's timing and pausing, the cross-promo timer and the
 * channel button, each through Playing's Start and Do and the text the game prints.
 */
using UnityEngine;
using Xunit;

public class AdTests : Playing
{
	[Fact]
	public void HeyzapStartsAndOpensTheTestSuiteOnlyWhenTestAdsIsTicked()
	{
		string printed = Start();
		Assert.Contains("Heyzap started for YOUR_HEYZAP_PUBLISHER_ID\nHEYZAP IS LOADED\n", printed);
		Assert.DoesNotContain("test suite", printed);

		// A second init component with testAds set runs on the next wait, printing the load line
		// again and then the test suite.
		new GameObject().AddComponent<GBNHZinit>().testAds = true;
		Assert.Contains("HEYZAP IS LOADED\nHeyzap mediation test suite opened\n", Do("wait 0.1"));
	}

	[Fact]
	public void AnInterstitialShowsLoadtimeAfterEnablingAndPausesOnlyWhileShown()
	{
		Assert.DoesNotContain("Showing", Start());
		Assert.Contains("Showing interstitial ad default at timeScale 0 volume 0\n", Do("wait 1"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);

		// With the game already paused, the test expects the earlier time scale back after the ad,
		// so 0 stays 0 while volume returns to 1.
		Time.timeScale = 0f;
		Assert.Contains("Showing interstitial ad default at timeScale 0 volume 0\n", Do("ShowNow"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void TheCrossPromoShowsAfterItsTimerAndRemovesItself()
	{
		Start();
		Assert.DoesNotContain("crosspromo", Do("wait 1"));
		Assert.NotNull(Object.FindObjectOfType<GBNHZCrosspromoShow>());
		Assert.Contains("Showing interstitial ad crosspromo", Do("wait 1.1"));
		Assert.Null(Object.FindObjectOfType<GBNHZCrosspromoShow>());
	}

	[Fact]
	public void TheYouTubeButtonOpensTheChannel()
	{
		Start();
		Assert.Contains("Opening https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?sub_confirmation=1\n", Do("OpenUrlYouTube"));
	}
}

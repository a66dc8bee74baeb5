/*
 * Checks the ad manager by calling its show, hide and load methods and reading what they wrote to
 * the console, which GameTest captures into log. Shown() keeps only the log lines containing "
 * shown", so each ad that actually appeared counts once; other assertions search the whole log for
 * event messages. Ads is the singleton AdsManager.Instance from the freshly booted game, and some
 * tests use reflection to reset that singleton or to swap in an ad object that has nothing loaded.
 * The closing theory sets which networks are ready, then calls a mediation chain by name and
 * expects exactly one ad, from the network that chain should reach.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void OneAdsManagerSurvivesAndALaterCopyDestroysItself ()
	{
		AdsManager first = Ads;
		AdsManager copy = new GameObject ("copy").AddComponent<AdsManager> ();
		Level (1);
		// Unity's overloaded == reports a destroyed object as null, so this passes only if the
		// copy destroyed itself during the level load, not if some reference was cleared.
		Assert.True (copy == null);
		Assert.True (first != null);
		// Clearing the private static _instance forces the Instance getter to look again; it must
		// return the surviving manager, not create a new one.
		SetPrivate (typeof(AdsManager), null, "_instance", null);
		Assert.Same (first, AdsManager.Instance);
	}

	[Fact]
	public void BannerStartsHiddenOnItsSideAndShowsAndHides ()
	{
		Assert.False (Private<BannerView> (Ads, "bannerView").Visible);
		Ads.showBanner ();
		Assert.True (Private<BannerView> (Ads, "bannerView").Visible);
		Ads.hideBanner ();
		Assert.False (Private<BannerView> (Ads, "bannerView").Visible);
		// The side is read when the banner is built, so the flag takes effect only through the
		// initAdmobBanner call that follows; the first banner, built at boot, appears at TopRight.
		AdsManager.BannerAtLeft = true;
		Ads.initAdmobBanner ("left");
		Ads.showBanner ();
		Assert.Equal (new[] { "AdMob: banner shown at TopRight", "AdMob: banner shown at TopLeft" }, Shown ());
	}

	[Fact]
	public void InterstitialIsShownAndLoadedAgainWhenClosed ()
	{
		// Both calls show an ad, which requires a new interstitial to be loaded after the first
		// one closes.
		Ads.ShowInterstitail ();
		Ads.ShowInterstitail ();
		Assert.Equal (new[] { "AdMob: interstitial shown", "AdMob: interstitial shown" }, Shown ());
	}

	[Fact]
	public void InterstitialWithNothingLoadedShowsNothing ()
	{
		// An InterstitialAd created here has nothing loaded, so the show call must skip it and
		// write no " shown" line.
		SetPrivate (typeof(AdsManager), Ads, "interstitial", new InterstitialAd ("unloaded"));
		Ads.ShowInterstitail ();
		Assert.Empty (Shown ());
	}

	[Fact]
	public void RewardedVideoRewardsOncePerShowAndLoadsAgain ()
	{
		Ads.ShowRewardBasedVideo ();
		Ads.ShowRewardBasedVideo ();
		string text = log.ToString ();
		Assert.Equal (2, Shown ().Length);
		// Splitting on a phrase yields one more piece than the phrase occurs, so two occurrences
		// give 3 pieces and 3 - 1 = 2.
		Assert.Equal (2, text.Split ("HandleRewardBasedVideoRewarded event received for 10 coins").Length - 1);
		Assert.Equal (2, text.Split ("HandleRewardBasedVideoOpened").Length - 1);
		Assert.Equal (2, text.Split ("HandleRewardBasedVideoLoaded").Length - 1);
		Assert.True (RewardBasedVideoAd.Instance.IsLoaded ());
		// With an empty ad unit id the request reports failure through the failed-to-load handler,
		// whose message is checked next.
		Ads.RequestRewardBasedVideo ("");
		Assert.Contains ("HandleRewardBasedVideoFailedToLoad event received with message: No ad unit id", log.ToString ());
	}

	[Fact]
	public void RewardedVideoNotReadyLoadsAndSaysSo ()
	{
		// A fresh RewardBasedVideoAd has nothing loaded; the first show only logs that it is not
		// ready and requests a load, so the second show succeeds.
		SetPrivate (typeof(AdsManager), Ads, "rewardBasedVideo", new RewardBasedVideoAd ());
		Ads.ShowRewardBasedVideo ();
		Assert.Contains ("Reward based video ad is not ready yet.", log.ToString ());
		Assert.Empty (Shown ());
		Ads.ShowRewardBasedVideo ();
		Assert.Single (Shown ());
	}

	[Fact]
	public void NativeAdsAreBuiltOnceShownAndHidden ()
	{
		Ads.initSmallNativeAd ("", 1, 1, AdPosition.Top);
		Ads.loadNativeAd ("small");
		NativeExpressAdView small = Private<NativeExpressAdView> (Ads, "nativeExpressAdView");
		Assert.False (small.Visible);
		// The view already exists, so this second init with other sizes must leave the same object
		// in place.
		Ads.initSmallNativeAd ("other", 100, 100, AdPosition.Top);
		Ads.showNativeAds ("small");
		Assert.Same (small, Private<NativeExpressAdView> (Ads, "nativeExpressAdView"));
		Assert.True (small.Visible);
		Ads.hideSmallNativeAd ();
		Assert.False (small.Visible);
		Ads.showNativeAds ("medium");
		Ads.showNativeAds ("large");
		Ads.hideLargeNativeAd ();
		Assert.False (Private<NativeExpressAdView> (Ads, "nativeExpressAdViewLarge").Visible);
		// Medium and large build their own views on their first show; the hidden small view, shown
		// again, and those two each write one line.
		Assert.Equal (new[] { "AdMob: native ad 320x80 shown at Bottom", "AdMob: native ad 320x150 shown at Bottom",
			"AdMob: native ad 320x250 shown at Center" }, Shown ());
	}

	[Fact]
	public void UnityAdsShowAndLogTheResult ()
	{
		Ads.ShowUnityADS ();
		Ads.ShowRewardedUnityADS ();
		Assert.Equal (2, Shown ().Length);
		Assert.Contains ("Watched full Video . Result was :: Finished", log.ToString ());
		// Clearing isInitialized makes Unity Ads report not ready, so the rewarded call logs its
		// failure; InitUnityadd then makes it ready again.
		Advertisement.isInitialized = false;
		Ads.ShowRewardedUnityADS ();
		Assert.Contains ("UnityAD Failed to Fetch", log.ToString ());
		Ads.InitUnityadd ("again");
		Assert.True (Advertisement.IsReady ());
	}

	[Fact]
	public void AppLovinShowsPreloadsAndHandlesItsEvents ()
	{
		// The second interstitial shows only if the first was followed by a preload; the rewarded
		// show then fires the reward, hidden and loaded events logged below.
		Ads.ShowAppLovin ();
		Ads.ShowAppLovin ();
		Ads.ShowApLovinRewardedVideo ();
		Assert.Equal (new[] { "AppLovin: interstitial shown", "AppLovin: interstitial shown", "AppLovin: rewarded video shown" }, Shown ());
		string text = log.ToString ();
		Assert.Contains ("REWARD APPROVED INFO", text);
		Assert.Contains ("HIDDEN REWARDED", text);
		Assert.Contains ("LOADED REWARDED", text);
		Assert.True (AppLovin.IsIncentInterstitialReady ());
	}

	[Fact]
	public void HeyzapShowsFetchesAgainAndOpensTheTestSuite ()
	{
		Ads.heyzapShow ();
		Ads.heyzapShow ();
		Ads.showTestSuite ();
		Assert.Equal (new[] { "Heyzap: interstitial shown", "Heyzap: interstitial shown", "Heyzap: mediation test suite shown" }, Shown ());
	}

	[Fact]
	public void AdColonyShowsTheLoadedAdAndReplacesAnExpiredOne ()
	{
		Ads.showAdcolonyAD ();
		// Marking the loaded ad expired makes the next show request a replacement, which is still
		// shown.
		AdColony.Ads.ExpireAds ();
		Ads.showAdcolonyAD ();
		Assert.Equal (new[] { "AdColony: interstitial shown", "AdColony: interstitial shown" }, Shown ());
	}

	[Theory]
	[InlineData ("showHeyzapUnity", true, true, "Heyzap")]
	[InlineData ("showHeyzapUnity", true, false, "Unity Ads")]
	[InlineData ("showUnityHeyzap", false, true, "Heyzap")]
	[InlineData ("showUnityHeyzapApplovin", false, false, "AppLovin")]
	[InlineData ("showUnityApplovinAdmob", false, true, "AdMob")]
	[InlineData ("showUnityApplovinHeyzap", false, true, "AppLovin")]
	[InlineData ("showHeyzapUnityApplovin", false, false, "AppLovin")]
	[InlineData ("showUnityApplovin", true, true, "Unity Ads")]
	[InlineData ("showHeyzapApplovin", false, false, "AppLovin")]
	[InlineData ("showRewardedUnityApplovin", false, true, "AppLovin: rewarded")]
	[InlineData ("showRewardedUnityApplovin", true, true, "Unity Ads")]
	public void MediationTriesTheNetworksInOrder (string chain, bool unityReady, bool heyzapReady, string shown)
	{
		// Unity Ads readiness here is driven by isInitialized.
		Advertisement.isInitialized = unityReady;
		// Showing the Heyzap interstitial directly, outside the manager, uses up its loaded ad so
		// Heyzap reports not ready.
		if (!heyzapReady)
			Heyzap.HZInterstitialAd.Show ();
		// Clearing the log drops the line written by that direct Heyzap show, so only the chain's
		// own ad is counted.
		log.GetStringBuilder ().Clear ();
		typeof(AdsManager).GetMethod (chain).Invoke (Ads, null);
		// Exactly one ad must appear. For example, showUnityApplovinHeyzap with Unity not ready
		// shows AppLovin even though Heyzap is ready, because AppLovin comes first in that chain.
		Assert.StartsWith (shown, Assert.Single (Shown ()));
	}
}

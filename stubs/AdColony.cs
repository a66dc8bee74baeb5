// Stand-in for the AdColony SDK. No network is reached: a request for a configured zone raises
// OnRequestInterstitial with a new ad, showing a loaded ad logs it and uses it up, and ExpireAds
// stands for time passing: every loaded ad expires, with OnExpiring raised for each.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdColony
{
	public enum AdOrientationType { AdColonyOrientationAll }

	public class AppOptions
	{
		public string UserId;
		public AdOrientationType AdOrientation;
	}

	public class AdOptions
	{
	}

	public class InterstitialAd
	{
		public string ZoneId;
	}

	public static class Ads
	{
		static string[] zones = new string[0];
		static List<InterstitialAd> loaded = new List<InterstitialAd> ();
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<InterstitialAd> OnExpiring;

		public static void Configure (string appId, AppOptions appOptions, params string[] zoneIDs)
		{
			zones = zoneIDs;
		}
		public static void RequestInterstitialAd (string zoneId, AdOptions adOptions)
		{
			if (Array.IndexOf (zones, zoneId) < 0)
				return;
			InterstitialAd ad = new InterstitialAd { ZoneId = zoneId };
			loaded.Add (ad);
			if (OnRequestInterstitial != null)
				OnRequestInterstitial (ad);
		}
		public static void ShowAd (InterstitialAd ad)
		{
			if (loaded.Remove (ad))
				Debug.Log ("AdColony: interstitial shown");
		}
		public static void ExpireAds ()
		{
			List<InterstitialAd> expired = loaded;
			loaded = new List<InterstitialAd> ();
			foreach (InterstitialAd ad in expired)
				if (OnExpiring != null)
					OnExpiring (ad);
		}
	}
}

// Stand-in for the Heyzap SDK. No network is reached: once started, a fetch makes an interstitial
// available, and showing an available one logs it and uses it up; with nothing fetched, Show
// shows nothing.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start (string publisherId, int options)
		{
			HZInterstitialAd.started = true;
		}
		public static void ShowMediationTestSuite ()
		{
			Debug.Log ("Heyzap: mediation test suite shown");
		}
	}

	public static class HZInterstitialAd
	{
		internal static bool started, fetched;

		public static void Fetch ()
		{
			fetched = fetched || started;
		}
		public static bool IsAvailable ()
		{
			return fetched;
		}
		public static void Show ()
		{
			if (!fetched)
				return;
			fetched = false;
			Debug.Log ("Heyzap: interstitial shown");
		}
	}
}

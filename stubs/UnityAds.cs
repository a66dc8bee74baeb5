// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). No network is reached: once
// initialised it always has an ad ready; a shown ad is logged and watched to its end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;

		public static void Initialize (string gameId)
		{
			isInitialized = true;
		}
		public static bool IsReady ()
		{
			return isInitialized;
		}
		public static void Show ()
		{
			Show (null, null);
		}
		public static void Show (string placementId, ShowOptions options)
		{
			if (!IsReady ())
				return;
			Debug.Log ("Unity Ads: video shown");
			if (options != null && options.resultCallback != null)
				options.resultCallback (ShowResult.Finished);
		}
	}
}

// Stand-in for the AppLovin plug-in. No network is reached: once the SDK is initialised a load
// makes an ad ready, a shown ad is logged and used up, and events go as Unity messages to
// onAppLovinEventReceived on the object named in SetUnityAdListener.
using UnityEngine;

public static class AppLovin
{
	static bool initialized, interstitial, rewarded;
	static string listener;

	public static void SetSdkKey (string sdkKey)
	{
	}
	public static void InitializeSdk ()
	{
		initialized = true;
	}
	public static void SetUnityAdListener (string gameObjectName)
	{
		listener = gameObjectName;
	}
	public static void PreloadInterstitial ()
	{
		interstitial = interstitial || initialized;
	}
	public static bool HasPreloadedInterstitial ()
	{
		return interstitial;
	}
	public static void ShowInterstitial ()
	{
		if (!interstitial)
			return;
		interstitial = false;
		Debug.Log ("AppLovin: interstitial shown");
	}
	public static void LoadRewardedInterstitial ()
	{
		if (!initialized)
			return;
		rewarded = true;
		Send ("LOADEDREWARDED");
	}
	public static bool IsIncentInterstitialReady ()
	{
		return rewarded;
	}
	/// <summary>The video is watched to its end, rewarded and hidden.</summary>
	public static void ShowRewardedInterstitial ()
	{
		if (!rewarded)
			return;
		rewarded = false;
		Debug.Log ("AppLovin: rewarded video shown");
		Send ("REWARDAPPROVED|10|coins");
		Send ("HIDDENREWARDED");
	}
	static void Send (string ev)
	{
		GameObject receiver = GameObject.Find (listener);
		if (receiver != null)
			receiver.SendMessage ("onAppLovinEventReceived", ev);
	}
}

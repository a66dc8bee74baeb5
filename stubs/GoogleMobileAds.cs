// Stand-in for the Google Mobile Ads (AdMob) plug-in. No network is reached: loading makes an ad
// ready, showing a ready ad logs it through Debug.Log and uses it up, and the events the game
// registers are raised where the SDK raises them.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public static AdSize Banner = new AdSize (320, 50);
		public int Width, Height;

		public AdSize (int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public enum AdPosition { Top, Bottom, TopLeft, TopRight, Center }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	/// <summary>A loaded banner shows itself, as the SDK's does, until it is hidden.</summary>
	public class BannerView
	{
		public AdPosition Position;
		public bool Visible;
		protected string kind = "banner";

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			Position = position;
		}
		public void LoadAd (AdRequest request)
		{
			Visible = true;
		}
		public void Show ()
		{
			Visible = true;
			Debug.Log ("AdMob: " + kind + " shown at " + Position);
		}
		public void Hide ()
		{
			Visible = false;
		}
	}

	public class NativeExpressAdView : BannerView
	{
		public NativeExpressAdView (string adUnitId, AdSize adSize, AdPosition position) : base (adUnitId, adSize, position)
		{
			kind = "native ad " + adSize.Width + "x" + adSize.Height;
		}
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId)
		{
		}
		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}
		public bool IsLoaded ()
		{
			return loaded;
		}
		/// <summary>The ad is shown and closed by the player at once.</summary>
		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log ("AdMob: interstitial shown");
			if (OnAdClosed != null)
				OnAdClosed (this, EventArgs.Empty);
		}
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			if (string.IsNullOrEmpty (adUnitId)) {
				if (OnAdFailedToLoad != null)
					OnAdFailedToLoad (this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
				return;
			}
			loaded = true;
			Raise (OnAdLoaded);
		}
		public bool IsLoaded ()
		{
			return loaded;
		}
		/// <summary>The video is watched to its end and closed.</summary>
		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log ("AdMob: rewarded video shown");
			Raise (OnAdOpening);
			Raise (OnAdStarted);
			if (OnAdRewarded != null)
				OnAdRewarded (this, new Reward { Type = "coins", Amount = 10 });
			Raise (OnAdClosed);
		}
		void Raise (EventHandler<EventArgs> handler)
		{
			if (handler != null)
				handler (this, EventArgs.Empty);
		}
	}
}

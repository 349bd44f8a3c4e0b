// Stand-in for the Google Mobile Ads plug-in (rewarded video): an ad loads on the next frame and, when shown, is watched to the end.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;

		bool loading;
		bool loaded;

		public static RewardBasedVideoAd Instance {
			get {
				if (instance == null)
					instance = new RewardBasedVideoAd();
				return instance;
			}
		}

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<EventArgs> OnAdClosed;
#pragma warning disable 67 // loading never fails here
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore 67
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Debug.Log("Google rewarded video LoadAd " + adUnitId);
			if (loading)
				return;
			loading = true;
			Engine.Later(() => {
				loading = false;
				loaded = true;
				if (OnAdLoaded != null)
					OnAdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log("Google rewarded video shown and watched to the end");
			if (OnAdOpening != null)
				OnAdOpening(this, EventArgs.Empty);
			if (OnAdStarted != null)
				OnAdStarted(this, EventArgs.Empty);
			// Every event fires inside Show before it returns. In the real plug-in they come
			// later, as the video plays, and the reward's type and amount come from the ad unit.
			if (OnAdRewarded != null)
				OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}
}

// Stand-in for the Google Mobile Ads plug-in's rewarded video. A load answers on the engine's next
// step: loaded while the phone's network is reachable, failed while it isn't. Showing a loaded ad
// raises Started, Rewarded and Closed at once. Not the plug-in's code.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class RewardBasedVideoAd
    {
        internal static RewardBasedVideoAd instance;
        bool loaded;

        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded, OnAdStarted, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public bool IsLoaded() => loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Engine.later.Add(() =>
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network" });
                    return;
                }
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

// Stand-in for the Google Mobile Ads plugin: no network is reached, each LoadAd is filled at once,
// an ad stays loaded until it is shown, and Show writes what it shows to the console.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The rewarded video's Show raises OnAdRewarded at once with a fixed Type "video" and Amount
    /// 1, whereas the real plugin raises it only after the user has watched the video, with the
    /// reward set up for that ad unit.
    /// </summary>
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

    public class AdSize
    {
        public static AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class Reward
    {
        public string Type;
        public double Amount;
    }

    public class AdFailedToLoadEventArgs
    {
        public string Message;
    }

    public class NativeExpressAdView
    {
    }

    public class BannerView
    {
        string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob shows banner " + adUnitId);
        }

        public void Destroy()
        {
            Debug.Log("AdMob removes banner " + adUnitId);
        }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("AdMob shows interstitial " + adUnitId);
            loaded = false;
        }

        public void Destroy()
        {
            Debug.Log("AdMob removes interstitial " + adUnitId);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        // Set only by a test: the next load is left unfilled.
        public static bool failNextLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        string adUnitId;
        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = !failNextLoad;
            if (failNextLoad)
            {
                failNextLoad = false;
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("AdMob shows rewarded video " + adUnitId);
            loaded = false;
            OnAdRewarded?.Invoke(this, new Reward { Type = "video", Amount = 1 });
        }
    }
}

// Stand-in for the Google Mobile Ads API (with its Unity Ads and IronSource mediation consent
// calls). No ad service is reached: a load fills unless a test turns Fill off, a show raises the
// ad's events at once, and every request and view is kept for the tests to see.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static bool Fill = true;
        public static string AppId;
        public static readonly List<AdRequest> Requests = new List<AdRequest>();

        /// <summary>
        /// Only the app ID is stored and nothing starts, unlike the real SDK, which initialises the
        /// ad service.
        /// </summary>
        public static void Initialize(string appId) { AppId = appId; }

        internal static void Reset()
        {
            Fill = true;
            AppId = null;
            Requests.Clear();
            InterstitialAd.Shown = 0;
            RewardBasedVideoAd.instance = null;
            BannerView.Created.Clear();
            Mediation.UnityAds.UnityAds.Consent = null;
            Mediation.IronSource.IronSource.Consent = null;
        }
    }

    public class AdRequest
    {
        public readonly Dictionary<string, string> Extras;

        AdRequest(Dictionary<string, string> extras) { Extras = extras; }

        public class Builder
        {
            readonly Dictionary<string, string> extras = new Dictionary<string, string>();
            public Builder AddExtra(string key, string value)
            {
                extras[key] = value;
                return this;
            }
            public AdRequest Build() { return new AdRequest(new Dictionary<string, string>(extras)); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs { }

    public enum AdPosition { Top, Bottom, Center }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize(0, 0);
        public int Width { get; private set; }
        public int Height { get; private set; }
        public AdSize(int width, int height) { Width = width; Height = height; }
    }

    public abstract class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        bool loaded;

        public bool IsLoaded() { return loaded; }

        protected void Load(AdRequest request)
        {
            MobileAds.Requests.Add(request);
            loaded = MobileAds.Fill;
            if (loaded && OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
            else if (!loaded && OnAdFailedToLoad != null)
                OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        }

        // A loaded ad opens and closes at once; reward runs between.
        protected bool Play(Action reward)
        {
            if (!loaded)
                return false;
            loaded = false;
            Debug.Log("Showing " + GetType().Name);
            if (OnAdOpening != null)
                OnAdOpening(this, EventArgs.Empty);
            reward();
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
            return true;
        }
    }

    public class InterstitialAd : Ad
    {
        public static int Shown;
        /// <summary>
        /// The ad unit ID is ignored here; the real ad loads from that unit.
        /// </summary>
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { Load(request); }
        public void Show()
        {
            if (Play(() => { }))
                Shown++;
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        internal static RewardBasedVideoAd instance;
        public event EventHandler<Reward> OnAdRewarded;
        public int Shown;

        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        public void LoadAd(AdRequest request, string adUnitId) { Load(request); }
        public void Show()
        {
            if (Play(() => { if (OnAdRewarded != null) OnAdRewarded(this, new Reward()); }))
                Shown++;
        }
    }

    public class BannerView : Ad
    {
        public static readonly List<BannerView> Created = new List<BannerView>();
        public readonly AdSize Size;
        public readonly AdPosition Position;
        public readonly int X, Y;
        public bool Hidden, Destroyed;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            Size = size;
            Position = position;
            Created.Add(this);
        }

        public BannerView(string adUnitId, AdSize size, int x, int y)
        {
            Size = size;
            X = x;
            Y = y;
            Created.Add(this);
        }

        public void LoadAd(AdRequest request) { Load(request); }
        public void Hide() { Hidden = true; }
        /// <summary>
        /// Hide and Destroy only set flags for the tests; the view can still load after Destroy,
        /// unlike a real banner, which is torn down.
        /// </summary>
        public void Destroy() { Destroyed = true; }
    }
}

namespace GoogleMobileAds.Api.Mediation.UnityAds
{
    public static class UnityAds
    {
        public static bool? Consent;
        public static void SetGDPRConsentMetaData(bool consent) { Consent = consent; }
    }
}

namespace GoogleMobileAds.Api.Mediation.IronSource
{
    public static class IronSource
    {
        public static bool? Consent;
        public static void SetConsent(bool consent) { Consent = consent; }
    }
}

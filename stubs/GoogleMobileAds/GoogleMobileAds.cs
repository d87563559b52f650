// Stand-in for the Google Mobile Ads SDK (not available here): ads that load at once, log what they are asked and raise the events the game listens to.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public abstract class AdBase
    {
        protected string id;
        protected bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        /// <summary>
        /// This stub never raises OnAdFailedToLoad, so every load succeeds, while the SDK raises it
        /// when no ad can be fetched.
        /// </summary>
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// The ad is loaded at once; its OnAdLoaded comes on the next frame, as a network load
        /// would, so a handler added right after LoadAd still hears it.
        /// </summary>
        protected void Load(string kind)
        {
            Debug.Log("[Admob] " + kind + " loaded " + id);
            loaded = true;
            AdEvents.NextFrame(() => OnAdLoaded?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>
        /// In this stub the opening and the closing both fire within this one call, while the SDK
        /// raises OnAdClosed only when the user dismisses the ad.
        /// </summary>
        protected void Play(string kind)
        {
            Debug.Log("[Admob] " + kind + " shown " + id);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            loaded = false;
            Debug.Log("[Admob] " + kind + " closed " + id);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : AdBase
    {
        /// <summary>
        /// This stub ignores the size and position, and its Show and Hide only log, while the SDK
        /// places the banner on screen.
        /// </summary>
        public BannerView(string id, AdSize size, AdPosition pos)
        {
            this.id = id;
        }

        public void LoadAd(AdRequest request)
        {
            Load("banner");
        }

        public void Show()
        {
            Debug.Log("[Admob] banner shown " + id);
        }

        public void Hide()
        {
            Debug.Log("[Admob] banner hidden " + id);
        }
    }

    public class InterstitialAd : AdBase
    {
        public InterstitialAd(string id)
        {
            this.id = id;
        }

        public void LoadAd(AdRequest request)
        {
            Load("interstitial");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Play("interstitial");
        }
    }

    public class RewardBasedVideoAd : AdBase
    {
        public void LoadAd(AdRequest request, string adUnitId)
        {
            id = adUnitId;
            Load("video");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Play("video");
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class AdRequest
    {
        public class Builder
        {
            /// <summary>
            /// Each builder call here ignores its argument, and Build gives an empty request.
            /// </summary>
            public Builder AddTestDevice(string device) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize MediumRectangle = new AdSize();
        public static readonly AdSize IABBanner = new AdSize();
        public static readonly AdSize Leaderboard = new AdSize();
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public enum Gender { Unknown, Male, Female }
}

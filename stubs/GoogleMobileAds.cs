// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service. There is no ad network
// here: a load finds a rewarded video unless a test has said there is none, and a shown video is watched
// to the end at once: the reward, then the close.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardedAd
    {
        /// <summary>Set by a test so that no load finds an ad.</summary>
        public static bool NoFill;

        private bool loaded;

        public event EventHandler<EventArgs> OnUserEarnedReward;
        public event EventHandler<EventArgs> OnAdClosed;

        public RewardedAd(string adUnitId) { }

        public void LoadAd() => loaded = !NoFill;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnUserEarnedReward?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

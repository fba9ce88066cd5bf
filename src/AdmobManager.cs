using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Lives on the persistent object: keeps a rewarded video loaded and shows it on onOpenRewardedVideo.
/// </summary>
public class AdmobManager : MonoBehaviour
{
    public static AdmobManager instance;

    private const string rewardedVideoId = "YOUR_REWARDED_VIDEO_ID";

    private RewardedAd rewardedAd;
    private UnityAction onOpenRewardedVideo;

    void Awake()
    {
        instance = this;
        onOpenRewardedVideo = new UnityAction(ShowRewardedVideo);

        rewardedAd = new RewardedAd(rewardedVideoId);
        rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
        rewardedAd.OnAdClosed += HandleAdClosed;
        rewardedAd.LoadAd();
    }

    void OnEnable()
    {
        EventManager.StartListening("onOpenRewardedVideo", onOpenRewardedVideo);
    }

    void OnDisable()
    {
        EventManager.StopListening("onOpenRewardedVideo", onOpenRewardedVideo);
    }

    public bool VideoAdReady()
    {
        return rewardedAd.IsLoaded();
    }

    private void ShowRewardedVideo()
    {
        if (VideoAdReady())
        {
            rewardedAd.Show();
        }
    }

    /// <summary>
    /// UserCurrency adds the treats and RewardedAdsButton hides itself on onAdRewarded.
    /// </summary>
    private void HandleUserEarnedReward(object sender, EventArgs args)
    {
        EventManager.TriggerEvent("onAdRewarded");
    }

    /// <summary>
    /// The next video is loaded as soon as this one closes.
    /// </summary>
    private void HandleAdClosed(object sender, EventArgs args)
    {
        rewardedAd.LoadAd();
    }
}

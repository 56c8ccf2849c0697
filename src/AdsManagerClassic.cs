using GoogleMobileAds.Api;
using UnityEngine;

public class AdsManagerClassic : AdsManagerAll
{
    public override void RequestInterstitial()
    {
        // Interstitial and reward interstitial share these ad event handlers.
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Clean up interstitial ad before creating a new one.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }
    /// <summary>
    /// Same flow as RequestInterstitial but stored in interstitialReward, so the two ads can load
    /// independently.
    /// </summary>
    public override void RequestInterstitialReward()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Clean up interstitial ad before creating a new one.
        if (interstitialReward != null)
        {
            interstitialReward.Destroy();
        }
        // Create an interstitial.
        interstitialReward = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitialReward.OnAdLoaded += HandleInterstitialLoaded;
        interstitialReward.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitialReward.OnAdOpening += HandleInterstitialOpened;
        interstitialReward.OnAdClosed += HandleInterstitialClosed;
        interstitialReward.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitialReward.LoadAd(CreateAdRequest());
    }

    //request Ads to the google server...
    public override void RequestRewardBasedVideo( )

    {
        string adUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

        // rewardBasedVideo is reused rather than recreated, so it must already exist before this
        // is called.
        rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);

    }
}

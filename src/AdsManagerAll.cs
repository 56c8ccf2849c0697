using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// A complete ads manager on its own. Each mode's subclass only replaces the Request methods to
/// load its own ad unit ids.
/// </summary>
public class AdsManagerAll : MonoBehaviour
{
	public static AdsManagerAll instance;

	public InterstitialAd interstitial;
	public InterstitialAd interstitialReward;
	public RewardBasedVideoAd rewardBasedVideo;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The reward-based video is a shared singleton, so it is fetched here and only reloaded by
	/// the Request methods.
	/// </summary>
	void Start()
	{
		rewardBasedVideo = RewardBasedVideoAd.Instance;

		RequestInterstitial();
		RequestInterstitialReward();
		RequestRewardBasedVideo();
	}

	public virtual void RequestInterstitial()
	{
		string adUnitId = "YOUR_ALL_INTERSTITIAL_AD_UNIT_ID";

		// Clean up interstitial ad before creating a new one.
		if (interstitial != null)
		{
			interstitial.Destroy();
		}

		interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		interstitial.LoadAd(CreateAdRequest());
	}

	public virtual void RequestInterstitialReward()
	{
		string adUnitId = "YOUR_ALL_INTERSTITIAL_AD_UNIT_ID";

		if (interstitialReward != null)
		{
			interstitialReward.Destroy();
		}

		interstitialReward = new InterstitialAd(adUnitId);

		// Register for ad events.
		interstitialReward.OnAdLoaded += HandleInterstitialLoaded;
		interstitialReward.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitialReward.OnAdOpening += HandleInterstitialOpened;
		interstitialReward.OnAdClosed += HandleInterstitialClosed;
		interstitialReward.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		interstitialReward.LoadAd(CreateAdRequest());
	}

	public virtual void RequestRewardBasedVideo()
	{
		string adUnitId = "YOUR_ALL_REWARDED_VIDEO_AD_UNIT_ID";

		rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);
	}

	protected AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder().Build();
	}

	/// <summary>
	/// Shows nothing when no ad has loaded yet; the caller requests the next one either way.
	/// </summary>
	public void ShowInterstitial()
	{
		if (interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet");
		}
	}

	public void ShowRewardBasedVideo()
	{
		if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
		else
		{
			print("Reward based video ad is not ready yet");
		}
	}

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

	#endregion
}

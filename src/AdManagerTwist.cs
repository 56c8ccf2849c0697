/*
 * Supplies this game's ad unit ids to the three ad-loading hooks of AdsManagerAll. Each
 * interstitial request builds and loads a fresh ad into a base-class field, while the rewarded
 * video reloads the existing shared instance.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManagerTwist : AdsManagerAll
{
	public override void RequestInterstitial ()
	{
		string adUnitId = "YOUR_TWIST_INTERSTITIAL_AD_UNIT_ID";

		// The previous ad is destroyed before the field is overwritten, so only one interstitial
		// of each kind is held at a time.
		if(interstitial != null){
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd (adUnitId);
		interstitial.LoadAd(CreateAdRequest());
	}
	public override void RequestInterstitialReward ()
	{		
		string adUnitId = "YOUR_TWIST_INTERSTITIAL_AD_UNIT_ID";

		if(interstitialReward != null){
			interstitialReward.Destroy();
		}
		interstitialReward = new InterstitialAd (adUnitId);
		interstitialReward.LoadAd(CreateAdRequest());
	}
	public override void RequestRewardBasedVideo(){
		string adUnitId = "YOUR_TWIST_REWARDED_VIDEO_AD_UNIT_ID";
		this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
	}
}

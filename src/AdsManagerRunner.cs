/// <summary>
/// Supplies the Runner mode's ad unit IDs to the shared AdsManagerAll logic; each override builds
/// or reloads one kind of ad through the base class's request builder and handlers.
/// </summary>
public class AdsManagerRunner : AdsManagerAll
{

	//Insterstitial Ads
	public override void RequestInterstitial()
	{
		string adUnitId = "YOUR_RUNNER_INTERSTITIAL_AD_UNIT_ID";

		// Destroying the old ad first means that calling this again, as PlayerManagerAll does
		// after each shown interstitial, leaves only the newest one alive.
		if (interstitial != null) {
			interstitial.Destroy();
		}

		interstitial = new GoogleMobileAds.Api.InterstitialAd (adUnitId);

		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		interstitial.LoadAd (this.CreateAdRequest ());
	}



	//Rewardbase Video
	public override void RequestRewardBasedVideo ()
	{
		string adUnitId = "YOUR_RUNNER_REWARDED_AD_UNIT_ID";

		// Only a load is issued here; the rewarded video object comes from the base class and is
		// not created per request.
		rewardBasedVideo.LoadAd (CreateAdRequest (), adUnitId);

	}

	//Insterstitial with Reward
	public override void RequestInterstitialReward ()
	{
		string adUnitId = "YOUR_RUNNER_INTERSTITIAL_AD_UNIT_ID";

		if (interstitialReward != null) {
			interstitialReward.Destroy();
		}

		interstitialReward = new GoogleMobileAds.Api.InterstitialAd (adUnitId);

		// Register for ad events.
		interstitialReward.OnAdLoaded += HandleInterstitialLoaded;
		// Reuses the plain interstitial's handlers, so load failures and closes of either ad
		// arrive at the same callbacks.
		interstitialReward.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitialReward.OnAdOpening += HandleInterstitialOpened;
		interstitialReward.OnAdClosed += HandleInterstitialClosed;
		interstitialReward.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		interstitialReward.LoadAd (this.CreateAdRequest ());
	}


}

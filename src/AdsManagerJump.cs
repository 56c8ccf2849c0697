/// <summary>
/// Gives the Jump mode its own ad unit IDs while reusing AdsManagerAll's fields, request builder
/// and event handlers; each override creates or reloads one kind of ad.
/// </summary>
public class AdsManagerJump : AdsManagerAll
{

	//Insterstitial Ads
	public override void RequestInterstitial()
	{
		string adUnitId = "YOUR_JUMP_INTERSTITIAL_AD_UNIT_ID";

		// The previous ad is destroyed before the field is replaced, so repeated requests keep a
		// single live interstitial.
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
		string adUnitId = "YOUR_JUMP_REWARDED_AD_UNIT_ID";

		// The existing rewardBasedVideo object is reloaded rather than recreated, so it must be
		// set before this runs.
		rewardBasedVideo.LoadAd (CreateAdRequest (), adUnitId);

	}

	//Insterstitial with Reward
	public override void RequestInterstitialReward ()
	{
		string adUnitId = "YOUR_JUMP_INTERSTITIAL_AD_UNIT_ID";

		if (interstitialReward != null) {
			interstitialReward.Destroy();
		}

		interstitialReward = new GoogleMobileAds.Api.InterstitialAd (adUnitId);

		// Register for ad events.
		interstitialReward.OnAdLoaded += HandleInterstitialLoaded;
		// These are the same handlers as the plain interstitial's, so both ads report through one
		// set of callbacks.
		interstitialReward.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitialReward.OnAdOpening += HandleInterstitialOpened;
		interstitialReward.OnAdClosed += HandleInterstitialClosed;
		interstitialReward.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		interstitialReward.LoadAd (this.CreateAdRequest ());
	}


}

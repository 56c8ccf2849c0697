using GoogleMobileAds.Api;

//When creat a new game, jsut copies the AdsManagerAll and replace it with your own ad ID
public class AdsManagerFlipper : AdsManagerAll {

	/// <summary>
	/// Each call replaces the interstitial; handlers are registered on the new object only.
	/// </summary>
	public override void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		// Clean up interstitial ad before creating a new one.
		if (interstitial != null)
		{
			// Destroy releases the old ad before its reference is overwritten.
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
	/// Registers the same handlers as the plain interstitial, so their events cannot be told apart.
	/// </summary>
	public override void RequestInterstitialReward()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		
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
	
	/// <summary>
	/// Reuses the existing rewardBasedVideo object rather than creating one as the interstitials
	/// do.
	/// </summary>
	public override void RequestRewardBasedVideo()
	{
		string adUnitId = "ca-app-pub-0000000000000000/1111111111";
		
		rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);
	}
};

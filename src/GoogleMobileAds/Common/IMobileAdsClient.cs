namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The entry point to interacting with mobile ads APIs.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes mobile ad services with the specified app ID.
        /// </summary>
        void Initialize(string appId);
    }
}

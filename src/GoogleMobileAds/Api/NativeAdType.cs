namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad with only text and image assets.
        /// </summary>
        CustomTemplate,
    }
}

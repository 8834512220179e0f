namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The type of a native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom Template ad.
        /// </summary>
        CustomTemplate
    }
}

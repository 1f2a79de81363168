namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdMob native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Google Custom native templates.
        /// </summary>
        CustomTemplate
    }
}

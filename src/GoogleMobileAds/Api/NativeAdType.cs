namespace GoogleMobileAds.Api
{
    // NativeAdType represents the supported types of native ad formats.
    public enum NativeAdType
    {
        /// <summary>
        /// The only format, and also the default value 0.
        /// </summary>
        CustomTemplate = 0,
    }
}

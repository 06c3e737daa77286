namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a type of native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Ad template is defined by the app.
        /// </summary>
        CustomTemplate
    };
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Sets this loader to match App Installs native template ads.
        /// </summary>
        CustomTemplate,
    }
}

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// A Mobile Ads SDK client unities platform-specific details from the 
    /// platform-agnostic parts of the SDK.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize the Mobile Ads SDK as well as setup the Mobile Ads client.
        /// </summary>
        /// <param name="appId">The app ID.</param>
        void Initialize(string appId);
    }
}

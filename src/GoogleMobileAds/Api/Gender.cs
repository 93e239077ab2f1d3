namespace GoogleMobileAds.Api
{
    /// <summary>
    ///  Gender of the user for the purposes of ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0 and thus the default value of the type.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}

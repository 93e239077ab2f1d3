namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native banner and Native express ad banner position enu.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values are implicit, 0 to 6 in order, so inserting a member shifts later ones.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdMob ad positions.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top of Screen
        /// </summary>
        Top,

        /// <summary>
        /// Bottom of Screen
        /// </summary>
        Bottom,

        /// <summary>
        /// Top Left of Screent
        /// </summary>
        TopLeft,

        /// <summary>
        /// Top Right of Screen
        /// </summary>
        TopRight,

        /// <summary>
        /// Bottom Left of Screen
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Bottom Right of Screen
        /// </summary>
        BottomRight,

        /// <summary>
        /// Center of Screen
        /// </summary>
        Center
    }
}

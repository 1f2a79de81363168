namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdMob gender enumeration.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown or unset.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male
        /// </summary>
        Male,

        /// <summary>
        /// Female
        /// </summary>
        Female
    }
}

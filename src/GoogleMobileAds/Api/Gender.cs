namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The user's gender. Use this type with <c>GoogleMobileAds.Api.AdRequest</c> when setting
    /// additional targeting information.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Corresponds to an unknown gender. If not explicitly set, this is the default value.
        /// </summary>
        Unknown,

        /// <summary>
        /// Corresponds to a male gender value.
        /// </summary>
        Male,

        /// <summary>
        /// Corresponds to a female gender value.
        /// </summary>
        Female,
    }
}

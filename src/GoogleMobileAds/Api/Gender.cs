namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates a users gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the default value (0) of any Gender.
        /// </summary>
        Unknown,

        Male,

        Female
    }
}

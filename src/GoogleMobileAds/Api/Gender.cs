namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes allowed genders.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, the default for an unset Gender field.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the gender of an user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unspecified gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// The user has been identified as a male.
        /// </summary>
        Male,

        /// <summary>
        /// The user has been identified as a female.
        /// </summary>
        Female
    }
}

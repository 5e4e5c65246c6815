namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum used to specify a user's gender for targeting purposes.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Indicates the user's gender is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Indicates the user is male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Indicates the user is female.
        /// </summary>
        Female = 2
    }
}

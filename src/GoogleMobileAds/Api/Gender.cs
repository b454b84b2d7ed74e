namespace GoogleMobileAds.Api
{
    // The gender of the user.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so a default-initialised value means unspecified.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}

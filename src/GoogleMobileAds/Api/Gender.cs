namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender of the user for demographic ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown = 0,
        
        /// <summary>
        /// Male.
        /// </summary>
        Male = 1,
        
        /// <summary>
        /// Female.
        /// </summary>
        Female = 2
    }
}

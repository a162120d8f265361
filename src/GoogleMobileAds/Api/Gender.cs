#region Using Directives


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the gender of the user for an ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Inidicates that the user's gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Indicates that the user is male.
        /// </summary>
        Male, 
        
        /// <summary>
        /// Indicates that the user is female.
        /// </summary>
        Female
    }
}

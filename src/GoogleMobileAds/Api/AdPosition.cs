#region Using Directives


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a position on the screen that an ad can be located.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        ///  Indicates that an ad is located at the top center of the screen.
        /// </summary>
        Top,
        
        /// <summary>
        /// Indicates that an ad is located at the bottom center of the screen.
        /// </summary>
        Bottom
    }
}

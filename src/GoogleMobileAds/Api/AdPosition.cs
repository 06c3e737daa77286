namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position on the screen where the ad should appear.
    /// </summary>
    public enum AdPosition {
        /// <summary>
        /// Ad displayed at the top of the screen in portrait mode.
        /// </summary>
        Top = 0,
    
        /// <summary>
        /// Ad displayed at the bottom of the screen in portrait mode.
        /// </summary>
        Bottom = 1,
    
        /// <summary>
        /// Ad displayed at the top-left corner of the screen.
        /// </summary>
        TopLeft = 2,
    
        /// <summary>
        /// Ad displayed at the top-right corner of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Ad displayed at the bottom-left corner of the screen.
        /// </summary>
        BottomLeft = 4,
    
        /// <summary>
        /// Ad displayed at the bottom-right corner of the screen.
        /// </summary>
        BottomRight = 5,
    
        /// <summary>
        /// Ad displayed in the center of the screen both vertically and horizontally.
        /// </summary>
        Center = 6
    }

}

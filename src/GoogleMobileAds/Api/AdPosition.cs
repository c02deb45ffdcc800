namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions of a banner ad on screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        ///  Positioned at the top of screen.
        /// </summary>
        Top = 0,

        /// <summary>
        ///  Positioned at the bottom of screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        ///  Positioned in the upper-left of screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        ///  Positioned in the upper-right of screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        ///  Positioned in the lower-left of screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        ///  Positioned in the lower-right of screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Positioned in the center of the screen.
        /// </summary>
        Center = 6,
    }
}

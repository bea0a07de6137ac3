namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positioning that can be applied to a banner ad. Google AdMob banner ad
    /// will be displayed on the screen as per the defined AdPosition constants.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Centers the view at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Centers the view at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Aligns view to the top left corner of the screen. 
        /// </summary>
        TopLeft,

        /// <summary>
        /// Aligns view to the top right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Aligns view to the bottom left corner of the screen. 
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Aligns view to the bottom right corner of the screen.
        /// </summary>
        BottomRight
    }
}

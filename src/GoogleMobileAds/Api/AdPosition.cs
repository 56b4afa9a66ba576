namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumeration specifying the position of the ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Posts a banner ad at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Posts a banner ad at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Posts a banner ad in the top left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Posts a banner ad in the top right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Posts a banner ad in the bottom left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Posts a banner ad in the bottom right corner of the screen.
        /// </summary>
        BottomRight,
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the location on the screen where the BannerView will be rendered.
   /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Position on the top of the screen, horizontally centered.
        /// </summary>
        Top,

        /// <summary>
        /// Position on the bottom of the screen, horizontally centered.
        /// </summary>
        Bottom,

        /// <summary>
        /// Top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Bottom right of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Vertical and horizontal center of the screen.
        /// </summary>
        Center
    }
}

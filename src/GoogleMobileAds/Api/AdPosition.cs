namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum used to specify the position of a BannerView.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Indicates that the BannerView should be at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Indicates that the BannerView should be at the bottom of the screen.
        /// </summary>
        Bottom
    }
}

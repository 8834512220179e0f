namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Positon of ads provided by the {@link BannerView}.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Member order sets the underlying ints, with Top as 0; reordering changes them.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}

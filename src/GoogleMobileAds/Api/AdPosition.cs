namespace GoogleMobileAds.Api
{
    // The position to display the ad view at on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// The values are explicit so that the number each position maps to stays fixed.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }
}

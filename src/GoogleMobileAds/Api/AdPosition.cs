namespace GoogleMobileAds.Api
{
    // Determines the placement of the banner within the views dimensions.
    public enum AdPosition
    {
        /// <summary>
        /// The declared order sets the implicit values, running from 0 for Top to 5 for
        /// BottomRight.
        /// </summary>
        Top,        // Positioned at the top of the view.
        Bottom,     // Positioned at the bottom of the view.
        TopLeft,    // Positioned at the upper left of the view.
        TopRight,   // Positioned at the upper right of the view.
        BottomLeft, // Positioned at the lower left of the view.
        BottomRight // Positioned at the lower right of the view.
    };
}

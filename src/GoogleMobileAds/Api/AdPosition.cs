namespace GoogleMobileAds.Api
{
    // Identifies where the ad will appear in the application.
	public enum AdPosition
    {
        /// <summary>
        /// Values are ordinal, starting at Top = 0, so inserting a member shifts all later values.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Top is the first member, so default(AdPosition) is Top.
    /// </summary>
    public enum AdPosition
    {
        Top, // Positions a banner ad at the top of the screen.

        Bottom, // Positions a banner ad at the bottom of the screen.
    }
}

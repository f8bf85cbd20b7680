/*
 * Two ad placements, top or bottom, stored as 0 and 1.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1
    }
}

/*
 * Enum values are numbered implicitly from zero: Unknown is 0, Male 1 and Female 2.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumeration specifying the Ad Gender for an Ad Request taken at runtime.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}

/*
 * Gender values Unknown, Male and Female for the mobile ads API.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    };
}

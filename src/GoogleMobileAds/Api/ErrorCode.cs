namespace GoogleMobileAds.Api
{
    // Enum for ad error codes.
    public enum ErrorCode
    {
        /// <summary>
        /// Implicit values 0 to 3; EmptyAdUnitID is 0, the default value.
        /// </summary>
        EmptyAdUnitID,      // Ad unit id is empty, pls set ad unit id.
        NotRequested,       // No ad request is currently in progress.
        Downloaing,         // An ad request is already in progress.
        SDKError            // Possible network related error.
    };
}

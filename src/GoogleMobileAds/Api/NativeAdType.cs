namespace GoogleMobileAds.Api
{
    // Native ad types.
    public enum NativeAdType
    {
        /// <summary>
        /// The only native ad type listed; its value is pinned at zero.
        /// </summary>
        CustomTemplate = 0,
    }
}

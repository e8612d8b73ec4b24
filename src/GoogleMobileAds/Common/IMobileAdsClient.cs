namespace GoogleMobileAds.Common
{
    // Defines a dependency interface for the mobile ads SDK.
    public interface IMobileAdsClient
    {
        // Initiates the mobile ads SDK.
        void Initialize(string appId);

        // Sets the global application volume.
        void SetApplicationVolume(float volume);

        // Sets whether the global application volume should be muted.
        void SetApplicationMuted(bool muted);

        // Sets whether the global application should be paused on background.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}

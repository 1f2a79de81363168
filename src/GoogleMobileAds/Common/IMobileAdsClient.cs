using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // MobileAds client interface. This contains all the methods that the Unity scripts
    // need to interact with the MobileAds instance in the underlying platform-specific
    // code.
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Takes the application ID for the platform instance that the other calls here then
        /// configure.
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// The volume is passed to the platform layer unchanged; this interface sets no range on
        /// it.
        /// </summary>
        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);

        // Sets the iOS related setting of whether the app should pause when it goes to the
        // background when playing full-screen ads.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}

using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // AdLoader client interface. This contains all the methods that the Unity scripts
    // need to interact with the AdLoader instance in the underlying platform-specific
    // code.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Failures arrive here; successfully loaded custom templates arrive through
        /// OnCustomNativeTemplateAdLoaded.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        
        /// <summary>
        /// Returns nothing, so the outcome is reported only through the two events above.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}

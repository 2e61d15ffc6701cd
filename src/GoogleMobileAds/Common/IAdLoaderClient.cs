using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    // The interface for making requests to load ads.
    internal interface IAdLoaderClient {
        // Called when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        // Called when a native custom template ad is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad using the provided AdRequest.
        void LoadAd(AdRequest request);
    }
}

using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {

    // The interface for displaying banner ads.
    internal interface IBannerClient {
        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;
        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        // Called when an ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;
        // Called when the user is about to return to the application after a click.
        event EventHandler<EventArgs> OnAdClosed;
        // Called when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view of the given size.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad using the provided AdRequest.
        void LoadAd(AdRequest request);

        // Shows the ad on the screen.
        void ShowBannerView();

        // Hides the ad from the screen.
        void HideBannerView();

        // Destroys the banner view. Must be called before destroying the
        // object.
        void DestroyBannerView();
    }
}

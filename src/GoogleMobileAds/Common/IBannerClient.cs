namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Represents the ad view client.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// Occurs when an ad loaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Occurs when an ad failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when an ad is opened full screen content.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Occurs when the ad is closed, returning to the
        /// application.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Occurs when the ad click caused the user to leave the
        /// application.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates the ad view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates the ad view with the given size at the position in pixels on the screen.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="x">An integer representing the horizontal distance of the ad view's left
        /// edge from the device screen's left edge, in pixels</param>
        /// <param name="y">An integer representing the vertical distance of the ad view's top edge
        /// from the device screen's top edge, in pixels</param>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Admob Ad <c>AdRequest</c>.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the ad view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hide the banner from displaying on the screen
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the ad view.
        /// </summary>
        void DestroyBannerView();
    }
}

namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Represents the ad loader client.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when loading fails; successful loads arrive only as custom native template ads.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Admob Ad <c>AdRequest</c>.</param>
        void LoadAd(AdRequest request);
    }
}

namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for IOS and Android GoogleMobileAds plugin implementations.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">
        /// The ad unit ID for the app.
        /// </param>
        void CreateInterstitialAd(String adUnitId);

        /// <summary>
        /// Loads an ad for the interstitial ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks if the interstitial ad is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Displays the interstitial during the request flow if it was specified to be hidden.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad and releases all resources associated with it.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets a listener that listens for the results of in-app purchase requests.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, String androidPublicKey);
    }
}

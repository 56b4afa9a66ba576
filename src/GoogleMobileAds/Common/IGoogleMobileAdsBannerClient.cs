namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for IOS and Android GoogleMobileAds plugin implementations.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner using a custom ad size.
        /// </summary>
        /// <param name="adUnitId">
        /// The Admob app's ad unit id for the banner.
        /// </param>
        /// <param name="adSize">
        /// The desired ad size..
        /// </param>
        /// <param name="position">
        /// The position of the banner on the app's screen.
        /// </param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad for the banner ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Displays the banner ad during the request flow if it was specified to be hidden.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner ad during the request flow if it was specified to be shown.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner ad and releases all resources associated with it.
        /// </summary>
        void DestroyBannerView();
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Common interface to setup listeners for in-app purchases.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Called when an in-app purchase button is clicked in an ad.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Fires when the ad checks to see if it can handle the product id that the application is
        /// requesting.
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An in-app purchase handler. Added to your ad only if you're integrating with the Google Mobile
    /// Ads In-app Purchase Beta program. For participation in the beta program and its use, see the
    /// Terms & Conditions. Because this is a Beta program, there is no guarantee of continued
    /// participation. Additionally, these terms, the program and its implementation are subject to
    /// change prior to the program's general release.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called when an in-app purchase button is clicked in an ad.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Checks whether or not the ad should handle the purchase request for a product id.
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Value returned from the server during an AdRequest. If validating directly with Google,
        /// you need a public key (e.g. from Google Play). This is returned from the server, to be
        /// decided how/if to use.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}

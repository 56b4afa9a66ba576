namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents results of an in-app purchase request.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Marks the purchase as finished and closes the ad so the user can see the application.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Returns the product ID used in the request.
        /// </summary>
        string ProductId { get; }
    }
}

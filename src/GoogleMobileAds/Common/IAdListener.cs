namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Ad flow listener interface.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is finished loading.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad was attempted to be loaded but failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called before an ad layout is presented full screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to return to the application.
        /// </summary>
        /// <remarks>
        /// This may not be possible on IOS.
        /// </remarks>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad returned to the application.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Lets the application know that the current ad layout led to the user leaving the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}

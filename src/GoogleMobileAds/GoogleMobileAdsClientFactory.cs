/*
 * Creates the banner and interstitial clients that the ad wrappers use, always returning the
 * Android implementations with the given listener attached to receive ad events.
 */
namespace GoogleMobileAds
{
    internal class GoogleMobileAdsClientFactory
    {
        public GoogleMobileAdsClientFactory()
        {
        }

        internal static GoogleMobileAds.Common.IGoogleMobileAdsBannerClient
            GetGoogleMobileAdsBannerClient(GoogleMobileAds.Common.IAdListener listener)
        {
            // No platform check is made, so every caller gets an Android client.
            return new
                GoogleMobileAds.Android.AndroidBannerClient(listener);
        }

        internal static GoogleMobileAds.Common.IGoogleMobileAdsInterstitialClient
            GetGoogleMobileAdsInterstitialClient(
                GoogleMobileAds.Common.IAdListener listener)
        {
            return new
                GoogleMobileAds.Android.AndroidInterstitialClient(listener);
        }

    }
}

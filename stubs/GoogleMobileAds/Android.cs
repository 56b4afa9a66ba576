/*
 * A plain stand-in for the ad network (there is none here), in the place of the plugin's Android
 * clients: each logs what it is asked, a load delivers a blank ad, and a shown interstitial opens
 * and closes at once.
 */
namespace GoogleMobileAds.Android
{
    using GoogleMobileAds.Api;
    using GoogleMobileAds.Common;
    using UnityEngine;

    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private IAdListener listener;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Debug.Log("banner ad created: " + adUnitId + ", " + adSize + " at " + position);
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("banner ad loaded (blank)");
            listener.FireAdLoaded();
        }

        public void ShowBannerView()
        {
            Debug.Log("banner ad shown");
        }

        public void HideBannerView()
        {
            Debug.Log("banner ad hidden");
        }

        public void DestroyBannerView()
        {
            Debug.Log("banner ad destroyed");
        }
    }

    internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private IAdListener listener;
        private bool loaded;

        public AndroidInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            Debug.Log("interstitial ad created: " + adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("interstitial ad loaded (blank)");
            loaded = true;
            // Every load succeeds here, so FireAdFailedToLoad is never called. The plugin's client
            // requests an ad over the network and reports a failure through that call.
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            Debug.Log("interstitial ad opened and closed");
            listener.FireAdOpened();
            listener.FireAdClosed();
        }

        public void DestroyInterstitial()
        {
            Debug.Log("interstitial ad destroyed");
        }

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey)
        {
        }
    }
}

/*
 * The ad plugin's missing API classes. The banner and interstitial wrappers take their client from
 * GoogleMobileAdsClientFactory and hand themselves in as its IAdListener; the interstitial raises
 * its events from the client's calls. They compile into the game's assembly, since the client
 * interfaces are internal.
 */
namespace GoogleMobileAds.Api
{
    using System;
    using GoogleMobileAds.Common;

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class BannerView : IAdListener
    {
        private IGoogleMobileAdsBannerClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Destroy()
        {
            client.DestroyBannerView();
        }

        /// <summary>
        /// Every listener call is dropped in this stub, whereas the plugin's BannerView raises a
        /// matching event such as AdLoaded.
        /// </summary>
        void IAdListener.FireAdLoaded() { }
        void IAdListener.FireAdOpened() { }
        void IAdListener.FireAdClosing() { }
        void IAdListener.FireAdLeftApplication() { }
        void IAdListener.FireAdFailedToLoad(string message) { }
        void IAdListener.FireAdClosed() { }
    }

    public class InterstitialAd : IAdListener
    {
        private IGoogleMobileAdsInterstitialClient client;

        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        public void Destroy()
        {
            client.DestroyInterstitial();
        }

        /// <summary>
        /// These four calls are dropped here. The plugin's InterstitialAd raises AdLoaded,
        /// AdOpened, AdClosing and AdLeftApplication for them.
        /// </summary>
        void IAdListener.FireAdLoaded() { }
        void IAdListener.FireAdOpened() { }
        void IAdListener.FireAdClosing() { }
        void IAdListener.FireAdLeftApplication() { }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message });
        }

        void IAdListener.FireAdClosed()
        {
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }
    }
}

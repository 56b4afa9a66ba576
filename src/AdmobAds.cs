/*
 * Shows a smart-sized banner ad at the bottom of the screen when the scene starts.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobAds : MonoBehaviour
{
    private BannerView bannerView;

    // Use this for initialization
    void Start()
    {
        this.bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        this.bannerView.LoadAd(request);
        this.bannerView.Show();
    }

    private void OnDestroy()
    {
        // Releases the banner's native ad view when this object goes away.
        this.bannerView.Destroy();
    }
}

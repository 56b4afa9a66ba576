/*
 * Loads a full-screen ad at start, shows it on the first frame it is ready, and opens the
 * secondmenu scene once it is closed or fails to load. Both handlers are attached before LoadAd so
 * that neither outcome is missed.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobAds2 : MonoBehaviour
{
    private InterstitialAd interstitialView;
    /// <summary>
    /// Set once the ad is shown, so that Update stops calling Show.
    /// </summary>
    private bool shown;

    // Use this for initialization
    void Start()
    {
        this.interstitialView = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        this.interstitialView.AdFailedToLoad += HandleInterstitialFailedToLoad;
        this.interstitialView.AdClosed += HandleAdClosed;
        this.interstitialView.LoadAd(request);
    }

    // Update is called once per frame
    void Update()
    {
        // Polls every frame; if the ad neither loads nor fails, the scene stays where it is.
        if (shown == false)
        {
            ShowInterstitial();
        }
    }

    public void ShowInterstitial()
    {
        if (this.interstitialView.IsLoaded())
        {
            this.interstitialView.Show();
            shown = true;
        }
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        Application.LoadLevel("secondmenu");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Application.LoadLevel("secondmenu");
    }

    private void OnDestroy()
    {
        this.interstitialView.Destroy();
    }
}

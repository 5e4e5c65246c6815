using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Ads singleton. It keeps an interstitial requested and shows it on demand.
/// </summary>
public class AdMob : MonoBehaviour
{
    public static AdMob Instance;

    public string interstitialUnitId;

    private InterstitialAd interstitial;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    public void ShowInterstitialBanner()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();

            // A shown interstitial is used up, so the next one is requested.
            RequestInterstitial();
        }
    }
}

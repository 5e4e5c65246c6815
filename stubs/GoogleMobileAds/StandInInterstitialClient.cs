// Stand-in for the ad network behind the ads plugin: a load succeeds at once, showing prints the ad unit id
// and uses the ad up. No real ad is served.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class StandInInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private string adUnitId;
        private bool loaded;

        public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void ShowInterstitial()
        {
            if (loaded)
                Console.WriteLine("[ads] interstitial " + adUnitId + " shown");
            loaded = false;
        }

        public void DestroyInterstitial() => loaded = false;
    }
}

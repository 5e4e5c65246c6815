namespace GoogleMobileAds.Common
{
    /// <summary>
    /// AdMob ad events.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is received and added to the banner or interstitital.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">Reason for ad failing to load.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when the ad is clicked and an action has been initiated. This can mean a full screen
        /// ad has been presented or an external application (like the App Store or Google Play) has been
        /// opened. If this is called, always call the Fire.AdClosing and Fire.AdClosed methods.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the user is about to return to the application after clicking on an ad.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the user returned to the application after clicking on an ad.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the user leaves the application by clicking on an ad.
        /// </summary>
        void FireAdLeftApplication();
    }
}

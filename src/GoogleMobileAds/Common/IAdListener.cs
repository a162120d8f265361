namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines an Interface for ad event handling.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Callbacks for each stage of an ad's lifecycle; a load failure passes a message.
        /// </summary>
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}

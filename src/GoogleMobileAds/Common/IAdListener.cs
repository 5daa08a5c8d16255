namespace GoogleMobileAds.Common {
// This interface specifies all of the common events that can be raised by an
// ad regardless of the platform.
// <remarks>Google Mobile Ads internal use only. Subject to change.</remarks>
internal interface IAdListener {

    /// <summary>
    /// Each method raises one ad event; only the load failure passes a message.
    /// </summary>
    void FireAdLoaded();
    void FireAdFailedToLoad(string message);    
    void FireAdOpened();    
    void FireAdClosing();  
    void FireAdClosed();
    void FireAdLeftApplication(); 
 
}
} // namespace GoogleMobileAds.Common

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
// This interface specifies the common methods that can be called for an
// interstitial ad regardless of the platform.
// <remarks>Google Mobile Ads internal use only. Subject to change.</remarks>
internal interface IGoogleMobileAdsInterstitialClient {
    void CreateInterstitialAd(string adUnitId);
    void LoadAd(AdRequest request);
    /// <summary>
    /// Unlike the banner client, the interstitial exposes a load check to test before showing.
    /// </summary>
    bool IsLoaded();
    void ShowInterstitial();
    void DestroyInterstitial();
}

} // namespace GoogleMobileAds.Common

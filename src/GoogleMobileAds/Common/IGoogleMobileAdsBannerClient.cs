using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
// This interface specifies the common methods that can be called for a banner
// ad regardless of the platform.
// <remarks>Google Mobile Ads internal use only. Subject to change.</remarks>
internal interface IGoogleMobileAdsBannerClient {
    /// <summary>
    /// Size and position are set only here; no other method here accepts them.
    /// </summary>
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
    void LoadAd(AdRequest request);
    void ShowBannerView();
    void HideBannerView();
    void DestroyBannerView();
}

} // namespace GoogleMobileAds.Common

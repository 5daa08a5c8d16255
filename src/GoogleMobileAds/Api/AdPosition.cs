namespace GoogleMobileAds.Api {
// <summary>
// Represents an ad position for banners. Use constants in AdPosition to
// specify a particular location.
// </summary>
public enum AdPosition {
  /// <summary>
  /// Top comes first, so an unset AdPosition defaults to it.
  /// </summary>
  Top,
  Bottom
};

}  // namespace GoogleMobileAds.Api

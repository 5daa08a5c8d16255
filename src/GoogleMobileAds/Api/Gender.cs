namespace GoogleMobileAds.Api {

// <summary>
// Represents the gender type of a user.
// </summary>
public enum Gender {
  /// <summary>
  /// Unknown comes first, so an unset Gender defaults to it.
  /// </summary>
  Unknown,  // Gender unknown.
  Male,     // Male gender.
  Female,   // Female gender.
}

}  // namespace GoogleMobileAds.Api

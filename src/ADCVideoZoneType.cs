using UnityEngine;

/// <summary>
/// <para>
/// <c>ADCVideoZoneType</c> represents the ADC Video Ads zone types:
/// </para>
/// <para>
/// - Interstitial: A simple interstitial ad.
/// </para>
/// <para>
/// - V4VC: A rewarded video ad.
/// </para>
/// </summary>
public enum ADCVideoZoneType {
	/// <summary>
	/// None comes first, so an unset field defaults to it.
	/// </summary>
	None,
	Interstitial,
	V4VC
};

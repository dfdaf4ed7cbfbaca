/*
 * Three ad zone kinds; interstitial is zero and so the default.
 */
namespace AdColony
{
	public enum AdZoneType
	{
		AdColonyZoneTypeInterstitial,
		AdColonyZoneTypeBanner,
		AdColonyZoneTypeNative
	}
}

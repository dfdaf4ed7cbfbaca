/*
 * Two purchase engagement points; the end card is the zero default.
 */
namespace AdColony
{
	public enum AdsIAPEngagementType
	{
		AdColonyIAPEngagementEndCard,
		AdColonyIAPEngagementOverlay
	}
}

// Stand-in for the rest of the Google Mobile Ads plug-in that its public files in src/ name.
namespace GoogleMobileAds.Common
{
}

namespace GoogleMobileAds.Api
{
	// The ways an in-app purchase can be resolved.
	public enum PurchaseResolutionType
	{
		Success,
		Declined
	}
}

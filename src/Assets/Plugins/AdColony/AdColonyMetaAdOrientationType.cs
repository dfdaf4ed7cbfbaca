/*
 * Three orientation choices; portrait is zero, All allows either orientation.
 */
namespace AdColony
{
	public enum AdOrientationType
	{
		AdColonyOrientationPortrait,
		AdColonyOrientationLandscape,
		AdColonyOrientationAll
	}
}

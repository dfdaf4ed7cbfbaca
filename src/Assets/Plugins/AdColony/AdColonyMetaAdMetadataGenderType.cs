/*
 * Three gender values for ad metadata; Unknown is the zero default.
 */
namespace AdColony
{
	public enum AdMetadataGenderType
	{
		Unknown,
		Male,
		Female
	}
}

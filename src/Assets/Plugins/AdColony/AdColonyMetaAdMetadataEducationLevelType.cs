/*
 * Eight education levels in rising order, with Unknown as the zero default.
 */
namespace AdColony
{
	public enum AdMetadataEducationLevelType
	{
		Unknown,
		GradeSchool,
		SomeHighSchool,
		HighSchool,
		SomeCollege,
		AssociateDegree,
		BachelorDegree,
		GraduateDegree
	}
}

/*
 * Three marital status values for ad metadata; Unknown is the default.
 */
using System;

namespace AdColony
{
	public enum AdMetadataMaritalStatusType
	{
		Unknown,
		Single,
		Married
	}
}

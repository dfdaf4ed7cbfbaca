/*
 * Four rating-dialogue modes; None is zero, so an unset field means None.
 */
using UnityEngine;

public enum RatingDialogueType
{
	None,
	DayBased,
	LaunchCountBased,
	EventBaseds
}

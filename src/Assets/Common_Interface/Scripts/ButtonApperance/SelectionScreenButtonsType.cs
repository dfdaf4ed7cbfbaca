/*
 * Six button layouts; SimpleButtons is zero and so the default value.
 */
using UnityEngine;

public enum SelectionScreenButtonsType
{
	SimpleButtons,
	ScrollableButtons,
	ExtraOption1,
	ExtraOption2,
	ExtraOption3,
	CustomIndex
}

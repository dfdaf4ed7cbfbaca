/*
 * Two values, AND and OR; AND is zero and so the default.
 */
using UnityEngine;

public enum ConditionType
{
	AND,
	OR
}

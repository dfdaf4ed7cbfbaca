/*
 * Eleven ad-event values; Default is zero, so unset fields read as Default.
 */
using UnityEngine;

public enum AdvertisementEventType
{
	Default,
	GameStart,
	PlayButtonPress,
	SelectionScene,
	GameplayStart,
	GamePause,
	GameComplete,
	GameFail,
	GameplayHome,
	MainMenuExitDialogue,
	GameplayExitDialogue
}

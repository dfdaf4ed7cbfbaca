// Stand-in for the ad service: shows no ad, only logs which advertisement event asked for one.
using UnityEngine;

public static class AdInitializer
{
	public static void ShowGameFaillScreenAdd()
	{
		Show(AdvertisementEventType.GameFail);
	}

	public static void ShowGamePausedAdd()
	{
		Show(AdvertisementEventType.GamePause);
	}

	public static void ShowBackToMainMenuScreenAdd()
	{
		Show(AdvertisementEventType.GameplayHome);
	}

	static void Show(AdvertisementEventType eventType)
	{
		Debug.Log("Ad asked for " + eventType + ": none shown");
	}
}

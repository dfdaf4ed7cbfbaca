/*
 * Seven ad network values; NONE is zero, so it is the default.
 */
using UnityEngine;

public enum AdvertisementType
{
	NONE,
	Admob,
	Chartboost,
	UnityAd,
	AppLovin,
	AdColony,
	Vungle
}

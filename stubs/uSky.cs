// Stand-in for the uSky asset's sky manager: keeps the time of day, renders nothing.
using UnityEngine;

public class uSkyManager : MonoBehaviour
{
	public float Timeline;
}

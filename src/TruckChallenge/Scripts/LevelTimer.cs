/*
 * Calls TruckGamePlay.Instance.TimesUp once the seconds given to StartTimer have passed.
 */
using UnityEngine;

public class LevelTimer : MonoBehaviour {

	public void StartTimer(float time)
	{
		Invoke ("TimeOver", time);
	}

	void TimeOver()
	{
		TruckGamePlay.Instance.TimesUp ();
	}
}

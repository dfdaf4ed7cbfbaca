/*
 * Holds one level's vehicle start point, help and objective texts, objective kind flags and time
 * limit.
 */
using UnityEngine;

public class LevelInfoRickShaw : MonoBehaviour {
	public GameObject RickShawPosition;
	public string LevelHelpText;
	public string ObjectiveText;
	public bool isObjectCollection;
	public bool isPhotoCaptured;
	public bool isCheckpoint;
	public float LTime;
}

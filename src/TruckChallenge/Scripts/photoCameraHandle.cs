using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Flash shows 0.2 s after spawn; the camera faces playertrans each frame once code assigns it.
/// </summary>
public class photoCameraHandle : MonoBehaviour {
	[HideInInspector]
	public Transform playertrans;
	public GameObject flash;
	public GameObject gameplay;
	// Use this for initialization
	void Start () {
		Invoke ("Captured",0.2f);
	}
	void Captured()
	{
		flash.SetActive (true);
		Debug.Log ("captured");
	}
	// Update is called once per frame
	void Update () {
		if (playertrans) {
			transform.LookAt (playertrans);
		}

	}
}

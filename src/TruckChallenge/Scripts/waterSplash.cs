/*
 * Shows both splash objects when a Player-tagged collider enters the trigger, and hides them one
 * second later via Invoke.
 */
using UnityEngine;

public class waterSplash : MonoBehaviour {
	[SerializeField] GameObject splash1;
	[SerializeField] GameObject splash2;


	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("Player")) {
			splash1.SetActive (true);
			splash2.SetActive (true);
			Invoke ("splashDown", 1f);
		}
	}
	void splashDown()
	{
		splash1.SetActive (false);
		splash2.SetActive (false);
	}
}

/*
 * Trigger that lends its Terrain to an entering WheelCollider-tagged object's increaseterrain and
 * enables it, disabling it again on exit.
 */
using UnityEngine;

public class deformationactivator : MonoBehaviour {
	public Terrain TerrainData;
	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("WheelCollider")) {
			Debug.LogError ("coming in terrain");
			// Set before enabling, because increaseterrain's Start reads this terrain on its first
			// enable.
			other.gameObject.GetComponent<increaseterrain> ().myterrain = TerrainData;
			other.gameObject.GetComponent<increaseterrain> ().enabled = true;
		}
	}
	void OnTriggerExit(Collider other){
		if (other.CompareTag ("WheelCollider")) {
			Debug.LogError ("On Trigger Exit");
			other.gameObject.GetComponent<increaseterrain> ().enabled = false;
		}
	}
}

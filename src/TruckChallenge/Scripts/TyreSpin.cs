/*
 * Rotates the object every LateUpdate by the vector (x, y, z) times speed times frame time, so x
 * times speed is degrees per second about local x.
 */
using UnityEngine;
using UnityEngine.UI;

public class TyreSpin : MonoBehaviour {
	public float x;
	public float y;
	public float z;
	public float speed = 50;
	[HideInInspector]
	public float angle = 90f;
	// Use this for initialization
	void Start () 
	{
		
		Vector3 v = new Vector3 (0f,0f,0f);
		transform.Rotate (v);
	}
	

	void LateUpdate () 
	{
		Vector3 v = new Vector3(x,y,z);
		transform.Rotate (v* speed * Time.deltaTime);
	}
}

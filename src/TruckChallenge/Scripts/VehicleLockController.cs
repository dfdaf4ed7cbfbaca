/*
 * Reflects one vehicle's lock state from PlayerPrefs, keyed by jeepNumer, prefix and id joined,
 * where a stored 1 means unlocked. Start checks that key; Purchase subtracts price from
 * TotalCoins, stores 1 under it and hides the lock icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleLockController : MonoBehaviour {
	public int price;
	public bool islocked;
	public int totalCoins;
	public string prefix;
	public int id;
	public int jeepNumer;
	public GameObject LockIcon;
	public GameObject ItemPriceText;

	// Use this for initialization
	void Start () 
	{

		Unlock ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Purchase(){
		totalCoins = PlayerPrefs.GetInt ("TotalCoins") - price;
		PlayerPrefs.SetInt ("TotalCoins",totalCoins);
		// For example jeepNumer 2, prefix v and id 3 give the key 2v3.
		PlayerPrefs.SetInt (jeepNumer.ToString() + prefix + id, 1);
		Debug.Log("Vehicle Lock Controller ... " + jeepNumer.ToString() +  prefix + id);

		islocked = false;
		if (LockIcon) {
			LockIcon.SetActive (false);
		}

	}

	public void Unlock()
	{
		Debug.Log("Cheking lock unlock......");
		if (PlayerPrefs.GetInt (jeepNumer.ToString() + prefix + id) == 1) {
			islocked = false;
			if (LockIcon) {
				LockIcon.SetActive (false);
			}

		}
		

	}

}

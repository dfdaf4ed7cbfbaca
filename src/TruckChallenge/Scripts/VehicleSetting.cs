/*
 * Holds a SelectedVehicle object and an initVehicleColorChange hook taking a vehicle index.
 */
using UnityEngine;

public class VehicleSetting : MonoBehaviour {

	public GameObject SelectedVehicle;
	// Use this for initialization
	void Start () 
	{
		
	}

	public void initVehicleColorChange(int VehicleIndex){
		

	}
}

/*
 * Caches the sibling RCC_CarControllerV3 in Start and holds a switch image with steering-wheel and
 * arrow sprites; isSteering starts true.
 */
using UnityEngine;
using UnityEngine.UI;


public class TruckControlSwich : MonoBehaviour {
	private RCC_CarControllerV3 mTruckController;

	public Image switchBTN;
	public Sprite steeringWheel;
	public Sprite arrowBTN;

	bool isSteering=true;
	// Use this for initialization
	void Start () {
		mTruckController = transform.GetComponent<RCC_CarControllerV3> ();
	}

	public void changeController(){
	}
}

// Stand-in for the Realistic Car Controller asset: the members the gameplay calls, with no driving physics.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public int direction = 1;

	// Switches the car between forward (1) and reverse (-1).
	public void ToggleGear()
	{
		direction = -direction;
	}
}

public class RCC_Camera : MonoBehaviour
{
	public GameObject playerCar;

	public void SetPlayerCar(GameObject player)
	{
		playerCar = player;
	}
}

public class RCC_Settings
{
	public static readonly RCC_Settings Instance = new RCC_Settings();
	public bool useSteeringWheelForSteering;
}

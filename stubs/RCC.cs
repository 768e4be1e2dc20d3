// Stand-in for the outside car-controller asset (RCC_ camera and controllers). The camera keeps the car
// it is given; the controllers carry only the switches that the missions turn off. Cars are driven by
// the host's move and speed lines.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {
	public Transform playerCar;

	public void getPlayer (Transform player) { playerCar = player; }
}

public class RCC_CarControllerV3 : MonoBehaviour {
	public bool canControl = true;
}

public class RCC_AICarController : MonoBehaviour { }

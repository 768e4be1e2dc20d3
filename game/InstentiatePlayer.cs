/*
 * Spawns the car prefab at the index saved under "CarSelected" at instantiatePoint. It then hands
 * the car to the RCC camera, frees all its Rigidbody constraints and makes it the minimap target.
 */
using UnityEngine;




public class InstentiatePlayer : MonoBehaviour {

	public GameObject[] CarsPrefebs;

	bool itsErrorMode;



	public Transform instantiatePoint;

	public RCC_Camera rCC_Camera;

	public bl_MiniMap bl_MiniMap;

	void Start () {

		



		Transform currentCar = Instantiate (CarsPrefebs [PlayerPrefs.GetInt ("CarSelected")], instantiatePoint.position, instantiatePoint.rotation).transform;



		rCC_Camera.getPlayer (currentCar);



		currentCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;



		this.bl_MiniMap.m_Target = currentCar.gameObject;



	}







}

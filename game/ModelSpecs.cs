/*
 * Holds a car model's price, which MenuManger shows and charges.
 */
using UnityEngine;




public class ModelSpecs : MonoBehaviour {



	public int Worth;

		

}

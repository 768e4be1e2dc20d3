/*
 * Switches this object's LensFlare on and off repeatedly on a timer.
 */
using UnityEngine;

public class Blinklights : MonoBehaviour {
	public float  Repeattime;
	public float firsttime;
	
	void Start () {
		// The first flip comes after firsttime seconds, then one every Repeattime seconds.
		InvokeRepeating("Blink",firsttime,Repeattime);
	}
	void Blink(){
		if(GetComponent<LensFlare>().enabled == true){
			GetComponent<LensFlare>().enabled = false;
		}else{
			GetComponent<LensFlare>().enabled = true;
		}
	}


	
}

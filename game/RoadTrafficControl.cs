using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Junction trigger: in StopAll it halts tagged vehicles that enter. After a switch to AllowAll,
/// the polling below releases the stored vehicles.
/// </summary>
public class RoadTrafficControl : MonoBehaviour {
	public enum TrafficState{StopAll,AllowAll,Empty};
	public TrafficState States;
	private List<GameObject> CurrentVehicles = new List<GameObject> ();
	private bool VehicleDetected;
	
	
	void Start () 
	{
		VehicleDetected=false;
		// Polls once a second, starting after 2 s.
		InvokeRepeating ("TrafficUpdater", 2f,1f);
		
		
		
		
	}
	void OnTriggerEnter(Collider other)
	{
		
		if(other.tag=="Vehicle" && States==TrafficState.StopAll)
		{
			// The vehicle's root must carry TrafficAIRealistic.
			other.transform.root.GetComponent<TrafficAIRealistic>().trafficStop=true;
			VehicleDetected=true;
			CurrentVehicles.Add (other.gameObject);
		}
		
	}
	void OnTriggerExit(Collider other)
	{
		if(other.tag=="Vehicle")
		{
			other.transform.root.GetComponent<TrafficAIRealistic>().trafficStop=false;
			CurrentVehicles.Remove (other.gameObject);
			
		}
		
	}
	void TrafficUpdater()
	{
		if(States==TrafficState.AllowAll && VehicleDetected==true)	
		{
			// Releases every vehicle that entered during StopAll and has not left.
			foreach (GameObject vehicle in CurrentVehicles)
				vehicle.transform.root.GetComponent<TrafficAIRealistic>().trafficStop=false;
		}
		
		
	}
}

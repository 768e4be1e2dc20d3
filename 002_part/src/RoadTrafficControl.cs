using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Junction trigger: in StopAll it halts tagged vehicles that enter. After a switch to AllowAll,
/// the polling below releases the stored vehicle.
/// </summary>
public class RoadTrafficControl : MonoBehaviour {
	public enum TrafficState{StopAll,AllowAll,Empty};
	public TrafficState States;
	private GameObject CurrentVehicle;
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
			CurrentVehicle=other.gameObject;
		}
		
	}
	void OnTriggerExit(Collider other)
	{
		if(other.tag=="Vehicle")
		{
			other.transform.root.GetComponent<TrafficAIRealistic>().trafficStop=false;
			
		}
		
	}
	void TrafficUpdater()
	{
		if(States==TrafficState.AllowAll && VehicleDetected==true)	
		{
			// Releases only CurrentVehicle, the last one that entered during StopAll.
			CurrentVehicle.transform.root.GetComponent<TrafficAIRealistic>().trafficStop=false;
		}
		
		
	}
}

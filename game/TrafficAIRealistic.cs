/*
 * Drives a traffic car along waypoints taken from the children of parent, using wheel colliders.
 * Each FixedUpdate first applies the state chosen on the previous step, then StateController reads
 * speed and angles to pick the next state, then the wheel meshes are posed. The car holds while
 * anything tagged Vehicle or Player is in its own trigger, or while RoadTrafficControl sets
 * trafficStop. It also blinks before sharp bends.
 */
using UnityEngine;

public class TrafficAIRealistic : MonoBehaviour {

	private enum VehicleStates{Speeding,SpeedClamper,NotSpeeding,Braking,empty};
	private VehicleStates CurrentState;
	public WheelCollider WheelFR;
	public WheelCollider WheelFL;
	public WheelCollider WheelRR;
	public WheelCollider WheelRL;
	public Transform WheelFRTransform;
	public Transform WheelFLTransform;
	public Transform WheelRRTransform;
	public Transform WheelRLTransform;
	public GameObject HeadLights;
	public GameObject BrakeLights;
	public GameObject BlinkerLeft;
	public GameObject BlinkerRight;
	public Transform[] wayPoints;
	public float PointRemainingDistance;
	public float maxTorque;
	public float steerValue;
	public float brakeValue;
	public float topSpeed;
	public Transform currentWayPoint;
	private float currentSpeed;
	private float steerUsedValue;
	private float steeringFactor;
	public int wayPointNumber;
	private int noOfVehiclesDetected;
	[HideInInspector]
	public bool stop;
	[HideInInspector]
	public bool trafficStop;
	private bool blinkerOnce;
	public bool UseHeadLights;
	public Transform parent;

	
	void Start () {
		// Waypoints follow the children's sibling order, so the sibling index from
		// GetClosestWayPoint is also the array index. parent needs at least one child.
		wayPoints = new Transform[parent.childCount];
		for (int i = 0; i < wayPoints.Length; i++) {
			
			wayPoints [i] = parent.GetChild (i);
		}
		noOfVehiclesDetected = 0;
		steeringFactor=1;
		wayPointNumber = 0;
		if (UseHeadLights) {
			HeadLights.SetActive (true);
		}
		wayPointNumber = GetClosestWayPoint();
		
	}

	int GetClosestWayPoint(){
		Transform closestPoint = null;
		// Squared distances rank the points the same as true distances. On a tie, the earlier
		// child wins.
		float closestDistSqr = Mathf.Infinity;
		Vector3 currentPosition = transform.position;
		foreach (Transform potentialPoint in wayPoints){
			Vector3 diffToTarget = potentialPoint.position - currentPosition;
			float dSqrToPoint = diffToTarget.sqrMagnitude;
			if (dSqrToPoint < closestDistSqr)
			{
				closestDistSqr = dSqrToPoint;
				
				closestPoint = potentialPoint;
			}
		}
		return closestPoint.GetSiblingIndex();
	}
	/// <summary>
	/// Because VehicleMovements runs before StateController, each state takes effect one physics
	/// step after it is chosen.
	/// </summary>
	void FixedUpdate () {
		VehicleMovements ();
		StateController ();
		WheelVisualMovements ();
		

	}	
	void StateController()
	{
		
		currentSpeed=Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude);
		float sensitivityDistance=Vector3.Distance (transform.position, wayPoints [wayPointNumber].position);
		
		if (sensitivityDistance < PointRemainingDistance) {
			
			
			wayPointNumber++;
			wayPointNumber %= wayPoints.Length;

		} else {
			int curPointNumber=wayPointNumber%wayPoints.Length;


			int nextPointNumber=(wayPointNumber+1)%wayPoints.Length;

			Quaternion wayPointDirection=Quaternion.LookRotation (wayPoints [curPointNumber].position-transform.position,Vector3.up);
			Quaternion turnPointDirection=Quaternion.LookRotation (wayPoints [nextPointNumber].position-wayPoints [curPointNumber].position,Vector3.up);
			float direction=Quaternion.Angle (wayPointDirection, transform.rotation);
			float directionDiff=Quaternion.Angle(turnPointDirection, wayPointDirection);
			// The waypoint's local x is its sideways offset, positive to the right. Clamping to ±1
			// turns it into a plain sign beyond 1 unit and keeps it proportional within 1 unit.
			float steeringDirection = transform.InverseTransformPoint (wayPoints[curPointNumber].position).x;
			steeringDirection = Mathf.Clamp (steeringDirection, -1, 1);
			Transform dummy = wayPoints [curPointNumber];
			// Transform is a reference, so this turns the waypoint object itself to the car's
			// heading. steerDirection is then the next waypoint's sideways offset in that frame,
			// which gives the side of the coming bend.
			dummy.forward = transform.forward; 
			float steerDirection = dummy.InverseTransformPoint (wayPoints [nextPointNumber].position).x;
			steerDirection = Mathf.Clamp (steerDirection, -1, 1);
			// The target angle is direction capped at steerValue, times the side factor, closed by
			// 10 × deltaTime of the gap each step. For example, direction 45, steerValue 30 and
			// side -1 give -30.
			steerUsedValue=Mathf.Lerp(steerUsedValue, Mathf.Clamp(direction,0,steerValue)*steeringDirection, 10*Time.deltaTime);
			
			if(currentSpeed<5 && stop==false && trafficStop==false)
			{
				// Leaving Braking at low speed passes through SpeedClamper for one step, coasting
				// with no torque or brakes, before the next step picks Speeding. Both
				// directionDiff cases pick Speeding.
				if(CurrentState==VehicleStates.Braking)
					{CurrentState=VehicleStates.SpeedClamper;}
				else if(directionDiff>60)CurrentState=VehicleStates.Speeding;
				else CurrentState=VehicleStates.Speeding;
			}
			else if(currentSpeed>5 && directionDiff>60 && (sensitivityDistance<20 && sensitivityDistance>PointRemainingDistance+5) && trafficStop==false && stop==false || direction>60)CurrentState=VehicleStates.Braking;
			else if(currentSpeed>0 && currentSpeed<=topSpeed && stop==false && trafficStop==false && CurrentState!=VehicleStates.Braking)
			{CurrentState=VehicleStates.Speeding;
			}	
			else if(currentSpeed>0 && currentSpeed>topSpeed && stop==false && trafficStop==false)
			{CurrentState=VehicleStates.SpeedClamper;
				// SpeedClamper is applied immediately, while NotSpeeding, with brakeValue on the
				// rear wheels, is left for the next FixedUpdate to apply.
				VehicleMovements();
				CurrentState=VehicleStates.NotSpeeding;
			}
			else if(currentSpeed==0 && trafficStop==true)CurrentState=VehicleStates.NotSpeeding;
			else if(currentSpeed>0 && trafficStop==true)CurrentState=VehicleStates.Braking;
			else if(currentSpeed==0 && stop==true)CurrentState=VehicleStates.NotSpeeding;
			else if(currentSpeed>0 && stop==true)CurrentState=VehicleStates.Braking;

			if(steerDirection<0 && sensitivityDistance<40 && directionDiff>60)LeftBlinker();
			else if(steerDirection>0 && sensitivityDistance<40 && directionDiff>60)RightBlinker();
		}
		
		
		
	}	
	void VehicleMovements()
	{
		if (CurrentState == VehicleStates.Speeding)
		{
			GetComponent<Rigidbody>().drag=0;
			WheelRL.motorTorque = maxTorque; 
			WheelRR.motorTorque = maxTorque;
			WheelRL.brakeTorque = 0; 
			WheelRR.brakeTorque = 0;
			WheelFL.steerAngle = steerUsedValue*steeringFactor;   
			WheelFR.steerAngle = steerUsedValue*steeringFactor;
			BrakeLights.SetActive(false);
		}
		else if (CurrentState == VehicleStates.SpeedClamper)
		{
			
			WheelRL.motorTorque = 0; 
			WheelRR.motorTorque = 0;
			WheelRL.brakeTorque = 0; 
			WheelRR.brakeTorque = 0;
			WheelFL.steerAngle = steerUsedValue*steeringFactor;   
			WheelFR.steerAngle = steerUsedValue*steeringFactor;

			GetComponent<Rigidbody>().drag=0;
			
			BrakeLights.SetActive(false);
		}
		else if(CurrentState == VehicleStates.Braking)
		{
			WheelRL.motorTorque = 0; 
			WheelRR.motorTorque = 0;
			WheelFL.steerAngle = steerUsedValue*steeringFactor;   
			WheelFR.steerAngle = steerUsedValue*steeringFactor;
			// Drag is 4 × (2v + topSpeed) / (2 × topSpeed), giving 2 at rest and 6 at topSpeed.
			// With topSpeed 20 and v 10 it is 4.
			GetComponent<Rigidbody>().drag=(4*(2*currentSpeed+topSpeed))/(2*topSpeed);
			
			BrakeLights.SetActive(true);
		}
		else if (CurrentState == VehicleStates.NotSpeeding)
		{
			WheelRL.brakeTorque = brakeValue; 
			WheelRR.brakeTorque = brakeValue;
			WheelFL.steerAngle = steerUsedValue*steeringFactor;   
			WheelFR.steerAngle = steerUsedValue*steeringFactor;
			GetComponent<Rigidbody>().drag=0;
			
			BrakeLights.SetActive(false);
		}
		
		
	}
	void WheelVisualMovements()
	{
		// Keeps the mesh's x and z Euler angles and sets y to the collider's steer angle minus z.
		// The Rotate calls then roll each wheel by rounded speed × 100 degrees per second.
		WheelFLTransform.localEulerAngles = new Vector3(WheelFLTransform.localEulerAngles.x,WheelFL.steerAngle-WheelFLTransform.localEulerAngles.z,WheelFLTransform.localEulerAngles.z);    
		WheelFRTransform.localEulerAngles = new Vector3(WheelFRTransform.localEulerAngles.x,WheelFR.steerAngle-WheelFRTransform.localEulerAngles.z,WheelFRTransform.localEulerAngles.z);    
			WheelFLTransform.Rotate(Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude)*100*Time.deltaTime,0,0);
			WheelFRTransform.Rotate(Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude)*100*Time.deltaTime,0,0);
			WheelRLTransform.Rotate(Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude)*100*Time.deltaTime,0,0);
			WheelRRTransform.Rotate(Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude)*100*Time.deltaTime,0,0);
		
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Vehicle" || other.tag=="Player") {
			// Counting the tagged colliders inside the trigger lets stop clear only when the last
			// one has left.
			noOfVehiclesDetected++;
			if(noOfVehiclesDetected>0)
			stop=true;
		}
		
	}
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Vehicle" || other.tag=="Player") {
			noOfVehiclesDetected--;
			if(noOfVehiclesDetected==0)
			stop=false;
		}
	}
	void LeftBlinker () 
	{
		if(blinkerOnce==false)
		{
			BlinkerLeft.SetActive(true);
			blinkerOnce=true;
			Invoke("OffBlinker",0.5f);
		}
		
	}
	void RightBlinker () 
	{
		if(blinkerOnce==false)
		{
			BlinkerRight.SetActive(true);
			blinkerOnce=true;
			Invoke("OffBlinker",0.5f);
		}
	}
	void OffBlinker () 
	{
		BlinkerLeft.SetActive(false);
		BlinkerRight.SetActive(false);
		Invoke("OnBlinker",0.5f);
	}	
	void OnBlinker () 
	{
		
		
		blinkerOnce=false;
		
	}
}

/*
 * Drives a vehicle around a closed loop of waypoints using wheel colliders. Each physics step,
 * StateController reads speed and the angles toward the current and next waypoint and picks a
 * state. VehicleMovements then applies torque, brakes, drag or steering for that state, and
 * StateController sometimes calls it directly so that several states take effect in one step.
 * Update only moves the visible wheel meshes. Trigger contacts set the stop flag that makes the
 * car brake, and the blinker methods chain through Invoke to flash a turn signal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackupTrafficAIRealistic : MonoBehaviour {
	private enum VehicleStates{Speeding,SpeedClamper,NotSpeeding,Braking,Turning,empty};
	private VehicleStates CurrentState;
	public WheelCollider WheelFR;
	public WheelCollider WheelFL;
	public WheelCollider WheelRR;
	public WheelCollider WheelRL;
	public Transform WheelFRTransform;
	public Transform WheelFLTransform;
	public Transform WheelFRTransformS;
	public Transform WheelFLTransformS;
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
	private float currentSpeed;
	private float steerUsedValue;
	private float steeringFactor;
	private int wayPointNumber;
	public bool stop;
	private bool blinkerOnce;

	void Start () {
		steeringFactor=1;
		wayPointNumber = 0;

	}
	

	void Update () {
		WheelVisualMovements ();
	}	
	void FixedUpdate () {
		StateController ();
		VehicleMovements ();
	

	}	
	void StateController()
	{
		
		// Speed is rounded to whole units per second, so the checks against 0 below treat anything
		// under 0.5 as stopped.
		currentSpeed=Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude);
		float sensitivityDistance=Vector3.Distance (transform.position, wayPoints [wayPointNumber].position);

		Debug.Log (sensitivityDistance);

		// Coming within PointRemainingDistance advances to the next waypoint and wraps from the
		// last one back to index 0, and no state is chosen in that step. wayPoints must hold at
		// least one point.
		if (sensitivityDistance < PointRemainingDistance) {
			wayPointNumber++;
			wayPointNumber %= wayPoints.Length;
		} else {
			int curPointNumber=wayPointNumber%wayPoints.Length;
			int nextPointNumber=(wayPointNumber+1)%wayPoints.Length;
			Quaternion wayPointDirection=Quaternion.LookRotation (wayPoints [curPointNumber].position-transform.position,Vector3.up);
			Quaternion turnPointDirection=Quaternion.LookRotation (wayPoints [nextPointNumber].position-wayPoints [curPointNumber].position,Vector3.up);
			// direction is how far, from 0 to 180 degrees, the car's heading is from the line to
			// the current waypoint. directionDiff is how sharply the following leg bends away from
			// that line.
			float direction=Quaternion.Angle (wayPointDirection, transform.rotation);
			float directionDiff=Quaternion.Angle(turnPointDirection, wayPointDirection);
			// This compares the y components of the two quaternions, not angles, and reduces the
			// difference to a sign: +1 or -1 outside a 0.01 dead band, and 0 inside it.
			float steerAmount=wayPointDirection.y - transform.rotation.y;
			if(steerAmount >0.01f)steerAmount=1f;
			else if(steerAmount < -0.01f)steerAmount=-1;
			else steerAmount=0;
			
			
			
			// The four branches split each angle at 60 degrees. If either angle is exactly 60, no
			// branch matches and the state from the last step is kept.
			if(direction<60 && directionDiff<60)
			{
				// Within a branch the states cycle. Speeding sets motor torque, Turning keeps it
				// while steering, and SpeedClamper cuts it once over the limit. On the next step
				// motorTorque reads 0, so Speeding is picked again and the brakes are released.
				if(currentSpeed==0 && stop==false)CurrentState=VehicleStates.Speeding;
				else if(currentSpeed>0 && WheelRL.motorTorque==0 && stop==false)CurrentState=VehicleStates.Speeding;
				else if(currentSpeed>0 && currentSpeed<=topSpeed && stop==false)
				{CurrentState=VehicleStates.Turning;
					// The steering target is the heading error capped at steerValue and signed by
					// steerAmount, closed by 20 × deltaTime of the gap each step. For example,
					// direction 45, steerValue 30 and steerAmount -1 give a target of -30.
					steerUsedValue=Mathf.Lerp(steerUsedValue, Mathf.Clamp(direction,0,steerValue)*steerAmount, 20*Time.deltaTime);}
				else if(currentSpeed>0 && currentSpeed>topSpeed && stop==false)
				{CurrentState=VehicleStates.SpeedClamper;
					// This applies SpeedClamper (motor and brake torque set to zero), then
					// NotSpeeding (brake torque set to brakeValue), and leaves Turning for
					// FixedUpdate's call to steer. The net result for the step is motor off,
					// brakes on and steering applied.
					VehicleMovements();
					CurrentState=VehicleStates.NotSpeeding;
					VehicleMovements();
					CurrentState=VehicleStates.Turning;}
				else if(currentSpeed==0 && stop==true)CurrentState=VehicleStates.NotSpeeding;
				else if(currentSpeed>0 && stop==true)CurrentState=VehicleStates.Braking;
			}
			else if(direction<60 && directionDiff>60)
			{
				
				if(currentSpeed==0 && stop==false)CurrentState=VehicleStates.Speeding;
				else if((currentSpeed> topSpeed*(steerValue/(3*steerValue+direction)) && sensitivityDistance<15 && sensitivityDistance>12) && stop==false)CurrentState=VehicleStates.Braking;
				else if(currentSpeed>0 && WheelRL.motorTorque==0 && (sensitivityDistance<12 && sensitivityDistance>PointRemainingDistance) && stop==false)CurrentState=VehicleStates.Speeding;
				else if(currentSpeed>0 && currentSpeed<=topSpeed*(steerValue/(3*steerValue+direction)) && stop==false)
				{CurrentState=VehicleStates.Turning;
					steerUsedValue=Mathf.Lerp(steerUsedValue, Mathf.Clamp(direction,0,steerValue)*steerAmount, 20*Time.deltaTime);}
				else if(currentSpeed>0 && currentSpeed>topSpeed*(steerValue/(3*steerValue+direction)) && stop==false)
				{CurrentState=VehicleStates.SpeedClamper;
					VehicleMovements();
					CurrentState=VehicleStates.NotSpeeding;
					VehicleMovements();
					CurrentState=VehicleStates.Turning;}
				else if(currentSpeed==0 && stop==true)CurrentState=VehicleStates.NotSpeeding;
				else if(currentSpeed>0 && stop==true)CurrentState=VehicleStates.Braking;
				
				
				if(steerAmount >0 && sensitivityDistance<25)RightBlinker();
				else if(steerAmount <0 && sensitivityDistance<25)LeftBlinker();
			}
			else if(direction>60 && directionDiff<60)
			{
				if(currentSpeed==0 && stop==false)CurrentState=VehicleStates.Speeding;
				else if(currentSpeed>0 && WheelRL.motorTorque==0 && stop==false)CurrentState=VehicleStates.Speeding;
				else if(currentSpeed>0 && currentSpeed<=topSpeed && stop==false)
				{CurrentState=VehicleStates.Turning;
					steerUsedValue=Mathf.Lerp(steerUsedValue, Mathf.Clamp(direction,0,steerValue)*steerAmount, 20*Time.deltaTime);}
				else if(currentSpeed>0 && currentSpeed>topSpeed && stop==false)
				{CurrentState=VehicleStates.SpeedClamper;
					VehicleMovements();
					CurrentState=VehicleStates.NotSpeeding;
					VehicleMovements();
					CurrentState=VehicleStates.Turning;}
				else if(currentSpeed==0 && stop==true)CurrentState=VehicleStates.NotSpeeding;
				else if(currentSpeed>0 && stop==true)CurrentState=VehicleStates.Braking;
			}
			else if(direction>60 && directionDiff>60)
			{
				if(currentSpeed==0 && stop==false)CurrentState=VehicleStates.Speeding;
				else if((currentSpeed>topSpeed*(steerValue/(3*steerValue+direction)) && sensitivityDistance<15 && sensitivityDistance>12) && stop==false)CurrentState=VehicleStates.Braking;
				else if(currentSpeed>0 && WheelRL.motorTorque==0 && (sensitivityDistance<12 && sensitivityDistance>PointRemainingDistance) && stop==false)CurrentState=VehicleStates.Speeding;
				else if(currentSpeed>0 && currentSpeed<=topSpeed*(steerValue/(3*steerValue+direction)) && stop==false)
				{CurrentState=VehicleStates.Turning;
					steerUsedValue=Mathf.Lerp(steerUsedValue, Mathf.Clamp(direction,0,steerValue)*steerAmount, 20*Time.deltaTime);}
				else if(currentSpeed>0 && currentSpeed>topSpeed*(steerValue/(3*steerValue+direction)) && stop==false)
				{CurrentState=VehicleStates.SpeedClamper;
					VehicleMovements();
					CurrentState=VehicleStates.NotSpeeding;
					VehicleMovements();
					CurrentState=VehicleStates.Turning;}
				else if(currentSpeed==0 && stop==true)CurrentState=VehicleStates.NotSpeeding;
				else if(currentSpeed>0 && stop==true)CurrentState=VehicleStates.Braking;
				
			}
			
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
			BrakeLights.SetActive(false);
		}
		else if (CurrentState == VehicleStates.SpeedClamper)
		{

			WheelRL.motorTorque = 0; 
			WheelRR.motorTorque = 0;
			WheelRL.brakeTorque = 0; 
			WheelRR.brakeTorque = 0;
			GetComponent<Rigidbody>().drag=0;
			
			BrakeLights.SetActive(false);
		}
		else if (CurrentState == VehicleStates.Braking)
		{
			WheelRL.motorTorque = 0; 
			WheelRR.motorTorque = 0;
			// Drag grows with speed as 4 × (v + topSpeed) / (2 × topSpeed), giving 2 at rest and 4
			// at topSpeed. With topSpeed 20 and v 10 it is 3.
			GetComponent<Rigidbody>().drag=(4*(currentSpeed+topSpeed))/(2*topSpeed);
			
			BrakeLights.SetActive(true);
		}
		else if (CurrentState == VehicleStates.NotSpeeding)
		{
			WheelRL.brakeTorque = brakeValue; 
			WheelRR.brakeTorque = brakeValue;
			GetComponent<Rigidbody>().drag=0;
			
			BrakeLights.SetActive(false);
		}
		else if (CurrentState == VehicleStates.Turning)
		{
			GetComponent<Rigidbody>().drag=0;
			WheelFL.steerAngle = steerUsedValue*steeringFactor;   
			WheelFR.steerAngle = steerUsedValue*steeringFactor;
			
		}
		
		
		
	}
	void WheelVisualMovements()
	{
		// The steer pivots take each collider's steer angle as local yaw. The wheel meshes roll
		// about local x by rounded speed × 100 degrees per second, so 5 units per second gives
		// 500.
		WheelFLTransformS.localEulerAngles = new Vector3(0, WheelFL.steerAngle,0);     
		WheelFRTransformS.localEulerAngles = new Vector3(0, WheelFR.steerAngle,0);
		WheelFLTransform.Rotate(Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude)*100*Time.deltaTime,0,0);
		WheelFRTransform.Rotate(Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude)*100*Time.deltaTime,0,0);
		WheelRLTransform.Rotate(Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude)*100*Time.deltaTime,0,0);
		WheelRRTransform.Rotate(Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude)*100*Time.deltaTime,0,0);
		
		
	}
	void OnTriggerEnter(Collider other)
	{
		// Any collider, whatever its tag, sets stop, and any exit clears it, even while another
		// collider is still inside.
		stop=true;
		
	}
	void OnTriggerExit(Collider other)
	{
		stop=false;
	}
	void LeftBlinker () 
		{
			// The blinker stays lit for 0.5 s, then OffBlinker turns it off for 0.5 s, then
			// OnBlinker re-arms it. A steady stream of calls therefore flashes once per second.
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
	void SphereCasting()
	{
		RaycastHit hit;
	}
}

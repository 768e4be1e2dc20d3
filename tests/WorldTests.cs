/*
 * Checks the world around the missions: traffic and backup cars, the junction, a street light,
 * camera fog and the driver's hand IK. Host commands move cars, set their speed or push them into
 * triggers. The tests then read the wheel torques, steer angles, drag and light objects that the
 * car scripts set. Some tests call Host.Start and Play again to try a new case from a fresh load.
 */
using UnityEngine;
using Xunit;

public class WorldTests : HostTest {

	static WheelCollider Wheel (string name) { return Get<WheelCollider> (name); }

	[Fact]
	public void TrafficCarDrivesFromTheNearestPointAndStopsForThePlayer () {
		Play (0);
		var traffic = Get<TrafficAIRealistic> ("TrafficCar");
		// The traffic car starts at waypoint 0 with its headlights on and 500 motor torque. The
		// player entering its trigger stops it with 1000 brake torque.
		Assert.Equal (0, traffic.wayPointNumber);
		Assert.True (Host.Find ("HeadLights").activeSelf);
		Assert.Equal (500, Wheel ("WheelRL").motorTorque);
		Run ("enter TrafficCar PlayerCar0", "wait 2");
		Assert.True (traffic.stop);
		Assert.Equal (1000, Wheel ("WheelRL").brakeTorque);
	}

	[Fact]
	public void TrafficCarBrakesForBendsAndSpeedAndSteersItsWheels () {
		Play (0);
		// Reaching waypoint 1 at speed 10 toward a bend sets drag 4, the brake lights and the
		// right blinker.
		Run ("move TrafficCar 100 0 0", "wait 1", "move TrafficCar 100 0 85", "speed TrafficCar 10", "wait 2");
		Assert.Equal (1, Get<TrafficAIRealistic> ("TrafficCar").wayPointNumber);
		Assert.Equal (4, Get<Rigidbody> ("TrafficCar").drag);
		Assert.True (Host.Find ("BrakeLights").activeSelf);
		Assert.True (Host.Find ("BlinkerRight").activeSelf);
		Host.Start ();
		Play (0);
		// At speed 30 the motor torque is cut to 0.
		Run ("speed TrafficCar 30", "wait 2");
		Assert.Equal (0, Wheel ("WheelRL").motorTorque);
		Host.Start ();
		Play (0);
		Run ("move TrafficCar 90 0 -20", "wait 40");
		// 26.57 degrees is the angle whose tangent is 0.5, and the wheel mesh turns to the same
		// angle as the collider.
		Assert.Equal (26.57f, Wheel ("WheelFL").steerAngle, 1);
		Assert.Equal (26.57f, Host.Find ("WheelFLTransform").transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void TrafficCarWaitsUntilEveryVehicleHasLeft () {
		Play (3);
		var traffic = Get<TrafficAIRealistic> ("TrafficCar");
		// The stop holds while BackupCar is still inside after the player leaves. AICar entering
		// does not hold it once BackupCar is gone.
		Run ("enter TrafficCar PlayerCar0", "enter TrafficCar BackupCar", "exit TrafficCar PlayerCar0");
		Assert.True (traffic.stop);
		Run ("enter TrafficCar AICar", "exit TrafficCar BackupCar");
		Assert.False (traffic.stop);
	}

	[Fact]
	public void JunctionStopsAndReleasesTraffic () {
		Play (0);
		var traffic = Get<TrafficAIRealistic> ("TrafficCar");
		// The player entering the junction changes nothing, and only traffic cars are stopped.
		Run ("enter Junction PlayerCar0");
		Assert.False (traffic.trafficStop);
		Run ("enter Junction TrafficCar");
		Assert.True (traffic.trafficStop);
		Run ("exit Junction TrafficCar");
		Assert.False (traffic.trafficStop);
		// The clone gives the junction two traffic cars. AllowAll releases both within 51 waits
		// and lets a car that enters later keep moving.
		Object.Instantiate (traffic.gameObject, traffic.transform.position, Quaternion.identity).name = "TrafficCar2";
		Run ("wait 100", "enter Junction TrafficCar", "enter Junction TrafficCar2");
		Get<RoadTrafficControl> ("Junction").States = RoadTrafficControl.TrafficState.AllowAll;
		Run ("wait 51");
		Assert.False (traffic.trafficStop);
		Assert.False (Get<TrafficAIRealistic> ("TrafficCar2").trafficStop);
		Run ("enter Junction TrafficCar");
		Assert.False (traffic.trafficStop);
	}

	[Fact]
	public void BackupCarDrivesAndStopsOnItsTrigger () {
		Play (3);
		Run ("wait 1");
		Assert.Equal (500, Wheel ("BackupWheelRL").motorTorque);
		// AICar in the backup car's trigger makes it brake with 1000. Speed 10 brings drag 3 and
		// the brake lights, and the brake is freed once AICar leaves.
		Run ("enter BackupCar AICar", "wait 1");
		Assert.Equal (1000, Wheel ("BackupWheelRL").brakeTorque);
		Run ("speed BackupCar 10", "wait 1");
		Assert.Equal (3, Get<Rigidbody> ("BackupCar").drag);
		Assert.True (Host.Find ("BackupBrakeLights").activeSelf);
		Run ("exit BackupCar AICar", "speed BackupCar 0", "wait 1");
		Assert.Equal (0, Wheel ("BackupWheelRL").brakeTorque);
	}

	[Fact]
	public void BackupCarSteersClampsAndBlinks () {
		Play (3);
		// Off its path the backup car steers more than 5 degrees. At speed 30 it cuts the motor
		// and brakes, and the next bend lights the right blinker.
		Run ("move BackupCar -110 0 -20", "speed BackupCar 10", "wait 10");
		Assert.True (Wheel ("BackupWheelFL").steerAngle > 5);
		Run ("speed BackupCar 30", "wait 1");
		Assert.Equal (0, Wheel ("BackupWheelRL").motorTorque);
		Assert.Equal (1000, Wheel ("BackupWheelRL").brakeTorque);
		Run ("speed BackupCar 0", "move BackupCar -100 0 0", "wait 1", "move BackupCar -105 0 80", "wait 1");
		Assert.True (Host.Find ("BackupBlinkerRight").activeSelf);
	}

	[Fact]
	public void StreetLightBlinks () {
		Play (0);
		var flare = Get<LensFlare> ("StreetLight");
		// The flare is on at 45 waits, off 10 waits later and on again 25 after that.
		Run ("wait 45");
		Assert.True (flare.enabled);
		Run ("wait 10");
		Assert.False (flare.enabled);
		Run ("wait 25");
		Assert.True (flare.enabled);
	}

	[Fact]
	public void CameraRendersWithoutFogThenRestoresIt () {
		Play (0);
		var camera = Get<disableFogCamera> ("MainCamera");
		RenderSettings.fog = true;
		// The render hooks are called by hand, and fog must be off only between them.
		camera.OnPreRender ();
		Assert.False (RenderSettings.fog);
		camera.OnPostRender ();
		Assert.True (RenderSettings.fog);
	}

	[Fact]
	public void DriverHandsReachTheirTargetsOnlyWhileActive () {
		Play (0);
		var animator = Get<Animator> ("Driver");
		Assert.Equal (Host.Find ("RightHandTarget").transform.position, animator.GetIKPosition (AvatarIKGoal.RightHand));
		Assert.Equal (Host.Find ("LeftHandTarget").transform.position, animator.GetIKPosition (AvatarIKGoal.LeftHand));
		Assert.Equal (1, animator.GetIKPositionWeight (AvatarIKGoal.RightHand));
		// The look weight is set to 1 first so its reset to 0 can be seen. With ikActive off, the
		// right hand lets go and the left stays pinned.
		animator.SetLookAtWeight (1);
		Get<IKControl> ("Driver").ikActive = false;
		Run ("wait 1");
		Assert.Equal (0, animator.GetIKPositionWeight (AvatarIKGoal.RightHand));
		Assert.Equal (1, animator.GetIKPositionWeight (AvatarIKGoal.LeftHand));
		Assert.Equal (0, animator.lookAtWeight);
		// An IKControl on an object with no Animator must get through OnAnimatorIK without
		// printing an exception.
		var alone = new GameObject ("NoAnimator");
		alone.AddComponent<IKControl> ();
		Run ("wait 1");
		Assert.DoesNotContain ("Exception", Output (() => alone.SendMessage ("OnAnimatorIK")));
	}

	[Fact]
	public void RigPinsBothHandsAndLooksAtTheHead () {
		Play (0);
		var animator = Get<Animator> ("DriverRig");
		// DriverRig pins both hands at full weight and looks at the head target.
		Assert.Equal (Host.Find ("LeftHandTarget").transform.position, animator.GetIKPosition (AvatarIKGoal.LeftHand));
		Assert.Equal (Host.Find ("RightHandTarget").transform.position, animator.GetIKPosition (AvatarIKGoal.RightHand));
		Assert.Equal (1, animator.GetIKPositionWeight (AvatarIKGoal.LeftHand));
		Assert.Equal (Host.Find ("HeadTarget").transform.position, animator.lookAtPosition);
		Assert.Equal (1, animator.lookAtWeight);
	}

	[Fact]
	public void ConnectButtonReachesTheSignIn () {
		// The connect button is checked through the sign-in message that the host prints.
		Assert.Contains ("Player Connected Event received", Output (() => Run ("gui Connect")));
	}
}

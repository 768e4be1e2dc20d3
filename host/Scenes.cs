// The example host's scenes, built in code as plain objects with no art: "Menu", "Envir" and one
// mission scene for each of "Level1" to "Level20".
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside SceneManager.BuildDue at the start of a frame, and the GameObject
/// constructor adds every object it makes to Engine.Objects, so making an object is what puts it in
/// the scene; its scripts get Start in that same frame.
/// </summary>
public static class Scenes {

	public static void Register () {
		SceneManager.Register ("Menu", Menu);
		SceneManager.Register ("Envir", Envir);
		for (int level = 1; level <= 20; level++) {
			// The copy gives each lambda its own level: a for loop has one shared variable, so
			// capturing level itself would make every "LevelN" build Level (21), the value it
			// holds after the loop.
			int n = level;
			SceneManager.Register ("Level" + n, () => Level (n));
		}
	}

	static void Menu () {
		var menu = Add<MenuManger> ("MenuManger");
		// Select passes each worth with its index, so Models holds Car0 worth 0, Car1 worth 1500
		// and Car2 worth 3000, in that order.
		menu.Models = new [] { 0, 1500, 3000 }.Select ((worth, i) => {
			var model = Add<ModelSpecs> ("Car" + i);
			model.Worth = worth;
			return model.gameObject;
		}).ToArray ();
		// MainMenu is the only panel left active, so GameObject.Find and tag lookups skip the
		// others, while Host.Find still reaches them by name for a click's Menu1 argument.
		menu.CurrentMenu = Panel ("MainMenu", true);
		Panel ("CarsMenu", false);
		Panel ("MissionMenu", false);
		menu.loading = Panel ("LoadingMenu", false);
		menu.LockImage = new GameObject ("LockImage");
		menu.AcceptBtn = new GameObject ("AcceptBtn");
		menu.LockGun = new GameObject ("LockGun");
		menu.AcceptGun = new GameObject ("AcceptGun");
		menu.GraphicArray = Enumerable.Range (0, 20).Select (i => new GameObject ("Highlight" + i)).ToArray ();
		menu.soundOn = new GameObject ("soundOn");
		menu.soundOff = new GameObject ("soundOff");
		menu.WorthText = Add<Text> ("WorthText");
		menu.sound = Add<Text> ("SoundText");
		menu.txtDis = Add<Text> ("LoadingText");
		menu.ObjectiveText = Add<Text> ("ObjectiveText");
		menu.dayNight = new [] { "Day", "Night" };
		var descriptions = Add<dis> ("Descriptions");
		descriptions.gameObject.tag = "dis";
		descriptions.discription = Enumerable.Range (1, 20).Select (i => "Mission " + i + " objective").ToArray ();
		// Add returns the object's first component, and the script goes beside it; since Attach
		// sends Awake at once, the script's Awake already finds that component.
		Add<Text> ("MissionBriefing").gameObject.AddComponent<MissionObjectiveText> ();
		Add<music_handle> ("Music");
		Add<Animator> ("MissionsDesc").gameObject.AddComponent<MissionsDesc> ();
		Add<JSUseExample> ("PlayServices").gameObject.AddComponent<PlayServicesSignIn> ();
	}

	static void Envir () {
		Add<LoadLevel> ("LoadLevel");
		var spawner = Add<InstentiatePlayer> ("InstentiatePlayer");
		spawner.CarsPrefebs = Enumerable.Range (0, 3).Select (i => {
			var prefab = Car ("PlayerCar" + i, "Player", 0, 0);
			prefab.AddComponent<RCC_CarControllerV3> ();
			prefab.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			// Out of Engine.Objects the prefab is out of the scene: Engine.Step sends it no
			// messages and does not move it, and no Find reaches it, so only CarsPrefebs leads to
			// it.
			Engine.Objects.Remove (prefab);
			return prefab;
		}).ToArray ();
		spawner.instantiatePoint = new GameObject ("SpawnPoint").transform;
		spawner.rCC_Camera = Add<RCC_Camera> ("RCC_Camera");
		spawner.bl_MiniMap = Add<bl_MiniMap> ("MiniMap");

		var manager = Add<GameManager> ("GameManager");
		manager.LevelClearedPanel = ResultPanel ("LevelClearedPanel");
		manager.GameOverPanel = ResultPanel ("GameOverPanel");

		// The traffic car starts at (100, 0, -20), and its route's children Route0 to Route3 lie
		// at (100, 100 apart) points (100, 0), (100, 100), (200, 100) and (200, 0) in x, z.
		var traffic = Car ("TrafficCar", "Vehicle", 100, -20).AddComponent<TrafficAIRealistic> ();
		traffic.parent = Route ("Route", 100, 0, 100, 100, 200, 100, 200, 0);
		traffic.UseHeadLights = true;
		Parts (traffic, "");
		Add<RoadTrafficControl> ("Junction");

		var streetLight = Add<LensFlare> ("StreetLight").gameObject.AddComponent<Blinklights> ();
		streetLight.firsttime = 1;
		streetLight.Repeattime = 0.5f;
		Add<Camera> ("MainCamera").gameObject.AddComponent<disableFogCamera> ();

		var driver = Add<Animator> ("Driver").gameObject.AddComponent<IKControl> ();
		driver.ikActive = true;
		driver.leftHandObj = Point ("LeftHandTarget", -1, 1);
		driver.rightHandObj = Point ("RightHandTarget", 1, 1);
		var rig = Add<Animator> ("DriverRig").gameObject.AddComponent<IKController> ();
		rig.LeftHand = driver.leftHandObj;
		rig.RightHand = driver.rightHandObj;
		rig.Head = Point ("HeadTarget", 0, 5);
	}

	/// <summary>One mission a level: the follow, escape, countdown and parking missions, else capture.</summary>
	static void Level (int n) {
		// Made before the switch, so every level scene has a "Mission" object, though level 2 adds
		// no script to it.
		var mission = new GameObject ("Mission");
		// Each case returns; levels 1, 3 to 6, 8, 9, 11 to 16 and 18 fall through to the capture
		// mission below, and level 4 also gets a backup car.
		switch (n) {
		case 2:
			var parking = Add<LevelClear> ("ParkingSpot");
			parking.gameObject.AddComponent<Collider> ();
			parking.parking = Bar ("ParkingFill", 0).gameObject;
			var money = Add<LevelMoney> ("EarnedThroughLevels");
			// The Text is attached after LevelMoney, so it does not yet exist when LevelMoney's
			// Awake runs, but it is there by Start.
			money.gameObject.AddComponent<Text> ();
			money.damageFill = Bar ("DamageBar", 1).gameObject;
			return;
		case 7:
			AICar ("AICar", 0, 20);
			var follow = mission.AddComponent<FollowToDestination> ();
			follow.CaptureIndicator = Add<Slider> ("FollowIndicator");
			follow.Destination = Point ("Destination", 0, 300);
			follow.MinCaptureDistance = 40;
			follow.DistanceText = Add<Text> ("DistanceText");
			follow.Spotted = Add<Text> ("Spotted");
			return;
		case 17:
			var escape = mission.AddComponent<EscapeToDestination> ();
			escape.Destination = Point ("Destination", 0, 200);
			escape.wayPointContainer = new GameObject ("WaypointContainer").transform;
			escape.DistanceText = Add<Text> ("DistanceText");
			return;
		case 19:
			AICar ("AICar1", 0, 150);
			AICar ("AICar2", 200, 0);
			AICar ("AICar3", 0, -250);
			AICar ("AICar4", -300, 0);
			var hide = mission.AddComponent<EscapeForSomeTime> ();
			hide.wayPointContainer = new GameObject ("WaypointContainer").transform;
			hide.TimerValue = Bar ("TimerValue", 1);
			hide.Totaltime = 120;
			hide.infoTExt = Add<Text> ("InfoText");
			hide.DistanceCondition = 100;
			return;
		case 10:
		case 20:
			AICar ("AICar", 0, 30);
			var countdown = mission.AddComponent<TimerCondition1> ();
			countdown.TimerValue = Bar ("TimerValue", 1);
			countdown.Totaltime = n == 10 ? 120 : 300;
			countdown.timerText = Add<Text> ("TimerText");
			return;
		}
		if (n == 4) {
			var backup = Car ("BackupCar", "Vehicle", -100, -20).AddComponent<BackupTrafficAIRealistic> ();
			var route = Route ("BackupRoute", -100, 0, -100, 100, -200, 100, -200, 0);
			backup.wayPoints = Enumerable.Range (0, route.childCount).Select (route.GetChild).ToArray ();
			// The "Backup" prefix keeps these part names apart from the traffic car's in Envir,
			// since Host.Find returns the first object with a name.
			Parts (backup, "Backup");
		}
		AICar ("AICar", 0, 30);
		var capture = mission.AddComponent<TimerCondition> ();
		capture.CaptureIndicator = Bar ("CaptureIndicator", 0);
		capture.CaptureDelta = 0.5f;
		capture.MinCaptureDistance = 10;
		capture.MinCaptureVelocity = 5;
		capture.TimerValue = Bar ("TimerValue", 1);
		capture.Totaltime = 60;
	}

	static T Add<T> (string name) where T : Component, new() { return new GameObject (name).AddComponent<T> (); }

	static Menu1 Panel (string name, bool active) {
		var panel = Add<Menu1> (name);
		panel.gameObject.SetActive (active);
		return panel;
	}

	/// <summary>
	/// The panel's script has already had Awake when the panel is switched off, but Engine.Step
	/// starts only scripts on active objects, so its Start waits until the panel is shown.
	/// </summary>
	static GameObject ResultPanel (string name) {
		var panel = Add<TaptoContinue> (name).gameObject;
		panel.SetActive (false);
		return panel;
	}

	static Image Bar (string name, float fill) {
		var bar = Add<Image> (name);
		bar.fillAmount = fill;
		return bar;
	}

	static Transform Point (string name, float x, float z) {
		var point = new GameObject (name).transform;
		point.position = new Vector3 (x, 0, z);
		return point;
	}

	/// <summary>A parent whose children are the points at the given x, z pairs, in order.</summary>
	static Transform Route (string name, params float[] xz) {
		var route = new GameObject (name).transform;
		// Numbers are read in pairs, so point i / 2 takes xz [i] and xz [i + 1]: eight numbers
		// give name0 to name3. An odd count throws on its last number.
		for (int i = 0; i < xz.Length; i += 2)
			Point (name + i / 2, xz [i], xz [i + 1]).SetParent (route);
		return route;
	}

	static GameObject Car (string name, string tag, float x, float z) {
		var car = Point (name, x, z).gameObject;
		car.tag = tag;
		car.AddComponent<Rigidbody> ();
		car.AddComponent<Collider> ();
		return car;
	}

	static void AICar (string name, float x, float z) {
		var car = Car (name, "AIcar", x, z);
		car.AddComponent<RCC_CarControllerV3> ();
		car.AddComponent<RCC_AICarController> ();
	}

	/// <summary>
	/// Gives a traffic car its tuning and a child object for each wheel and light field; the lights
	/// start switched off.
	/// </summary>
	static void Parts (MonoBehaviour car, string prefix) {
		// The car's type must declare each of these names as a public float field; GetField gives
		// null for a missing one, and the SetValue call on it then throws.
		foreach (var (name, value) in new [] { ("PointRemainingDistance", 5f), ("maxTorque", 500f), ("steerValue", 30f), ("brakeValue", 1000f), ("topSpeed", 20f) })
			car.GetType ().GetField (name).SetValue (car, value);
		// Every field named Wheel... and every GameObject field gets a child named prefix plus the
		// field name: a GameObject field takes the child itself, switched off, a WheelCollider
		// field a new WheelCollider on it, and any other Wheel field the child's Transform.
		foreach (var field in car.GetType ().GetFields ().Where (f => f.Name.StartsWith ("Wheel") || f.FieldType == typeof (GameObject))) {
			var part = new GameObject (prefix + field.Name);
			part.transform.SetParent (car.transform);
			if (field.FieldType == typeof (GameObject)) {
				part.SetActive (false);
				field.SetValue (car, part);
			} else
				field.SetValue (car, field.FieldType == typeof (WheelCollider) ? part.AddComponent<WheelCollider> () : part.transform);
		}
	}
}

// Stand-in for the engine's core (UnityEngine), written from what the game scripts, the example host
// and the tests call. Nothing is drawn and no physics forces run: Engine.Step plays one frame by
// calling the scripts' messages, and a Rigidbody moves its object by the velocity set on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }

		/// <summary>
		/// Only a null reference is false here; Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null; }

		public override string ToString () { return name; }

		/// <summary>
		/// Copies a GameObject and its components (Awake runs on the copies) into the scene.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// Unlike Unity, the copy keeps the original's name without "(Clone)", its children are
			// not copied, and it is active even when the original is not.
			var copy = new GameObject (original.name) { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in original.components.Skip (1))
				copy.Attach (component.CopyTo (copy));
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		internal virtual Component CopyTo (GameObject owner) {
			var copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		List<(string method, float due, float repeat)> invokes = new List<(string, float, float)> ();
		List<(IEnumerator routine, float due, int frame)> routines = new List<(IEnumerator, float, int)> ();

		public void StartCoroutine (IEnumerator routine) {
			// Only a WaitForSeconds yield waits for time; any other value waits one frame, whereas
			// Unity gives nested routines and other yield instructions their own waits, and
			// returns a Coroutine.
			if (routine.MoveNext ())
				routines.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Engine.frameCount));
		}

		public void Invoke (string methodName, float time) { invokes.Add ((methodName, Time.time + time, 0)); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) { invokes.Add ((methodName, Time.time + time, repeatRate)); }

		public void CancelInvoke () { invokes.Clear (); }

		internal void RunDue () {
			float now = Time.time + 0.0001f;
			foreach (var invoke in invokes.ToArray ())
				if (invoke.due <= now && invokes.Remove (invoke)) {
					if (invoke.repeat > 0)
						invokes.Add ((invoke.method, invoke.due + invoke.repeat, invoke.repeat));
					Engine.Send (this, invoke.method);
				}
			foreach (var wait in routines.ToArray ())
				if (wait.due <= now && wait.frame < Engine.frameCount && routines.Remove (wait))
					StartCoroutine (wait.routine);
		}

		internal override Component CopyTo (GameObject owner) {
			var copy = (MonoBehaviour)base.CopyTo (owner);
			copy.started = false;
			copy.invokes = new List<(string, float, float)> ();
			copy.routines = new List<(IEnumerator, float, int)> ();
			return copy;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() { return (T)Attach (new T ()); }

		internal Component Attach (Component component) {
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			// Awake is sent at once even on an inactive object; Unity delays it until the object
			// is first active.
			if (component is MonoBehaviour behaviour)
				Engine.Send (behaviour, "Awake");
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		/// <summary>
		/// Calls the method on every script of this object, passing value when the method takes one.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			if (GetComponents<MonoBehaviour> ().Count (b => Engine.Send (b, methodName, value)) == 0)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) { return Engine.Active ().FirstOrDefault (o => o.name == name); }

		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }

		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Active ().Where (o => o.tag == tag).ToArray (); }
	}

	/// <summary>
	/// Position and rotation are kept in world space; a parent only orders its children, so local
	/// angles are the rotation's own.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public Transform root { get { return parent == null ? this : parent.root; } }

		public int childCount { get { return children.Count; } }

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation (value, Vector3.up); }
		}

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public void SetParent (Transform parent) {
			this.parent?.children.Remove (this);
			this.parent = parent;
			parent?.children.Add (this);
		}

		public Transform GetChild (int index) { return children [index]; }

		public int GetSiblingIndex () { return parent == null ? 0 : parent.children.IndexOf (this); }

		public void Rotate (float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle); }

		public Vector3 InverseTransformPoint (Vector3 position) { return Quaternion.Inverse (rotation) * (position - this.position); }
	}

	/// <summary>
	/// One frame of the engine: scene loads that are due, Start, FixedUpdate (while time runs),
	/// Update, due Invokes and coroutines, the IK pass, camera rendering and OnGUI.
	/// </summary>
	public static class Engine {
		const float FrameTime = 0.02f;
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static int frameCount;
		static string guiClick;

		/// <param name="click">The label of the OnGUI button that is clicked in this frame.</param>
		public static void Step (string click = null) {
			frameCount++;
			Time.deltaTime = Time.smoothDeltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			SceneManagement.SceneManager.BuildDue ();
			foreach (var b in Live ())
				if (!b.started) {
					b.started = true;
					Send (b, "Start");
				}
			if (Time.timeScale > 0) {
				foreach (var body in Active ().Select (o => o.GetComponent<Rigidbody> ()).Where (r => r))
					body.transform.position += body.velocity * Time.deltaTime;
				Broadcast ("FixedUpdate");
			}
			Broadcast ("Update");
			foreach (var b in Live ())
				b.RunDue ();
			foreach (var b in Live ().Where (b => b.GetComponent<Animator> ()))
				Send (b, "OnAnimatorIK");
			foreach (var camera in Active ().Select (o => o.GetComponent<Camera> ()).Where (c => c && c.enabled))
				foreach (var message in new [] { "OnPreRender", "OnPostRender" })
					foreach (var b in camera.gameObject.GetComponents<MonoBehaviour> ().Where (b => b.enabled))
						Send (b, message);
			guiClick = click;
			Broadcast ("OnGUI");
			guiClick = null;
		}

		internal static bool Clicked (string label) { return label == guiClick; }

		public static IEnumerable<GameObject> Active () { return Objects.ToArray ().Where (o => o.activeInHierarchy); }

		static IEnumerable<MonoBehaviour> Live () {
			return Objects.ToArray ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).Where (b => b.enabled && b.gameObject.activeInHierarchy);
		}

		static void Broadcast (string message) {
			foreach (var b in Live ())
				Send (b, message);
		}

		/// <summary>
		/// Calls a script's method by name, as the engine's messages do; an exception is logged and the
		/// frame goes on. False when the script has no such method.
		/// </summary>
		internal static bool Send (MonoBehaviour behaviour, string methodName, object value = null) {
			var method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try {
				method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float smoothDeltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	/// <summary>
	/// Keeps its keys in PlayerPrefs.txt in the working folder, one "key=value" a line, so progress
	/// survives a restart.
	/// </summary>
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> keys;

		static Dictionary<string, int> Keys {
			get {
				return keys ??= File.Exists (path)
					? File.ReadAllLines (path).Select (line => line.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1]))
					: new Dictionary<string, int> ();
			}
		}

		public static int GetInt (string key) { return Keys.TryGetValue (key, out int value) ? value : 0; }

		public static bool HasKey (string key) { return Keys.ContainsKey (key); }

		public static void SetInt (string key, int value) {
			Keys [key] = value;
			// Every change is written to the file at once; Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			Save ();
		}

		public static void DeleteAll () {
			Keys.Clear ();
			Save ();
		}

		static void Save () { File.WriteAllLines (path, Keys.Select (pair => pair.Key + "=" + pair.Value)); }
	}

	public static class QualitySettings {
		static int level;

		public static void SetQualityLevel (int index, bool applyExpensiveChanges) { level = index; }

		public static int GetQualityLevel () { return level; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class RenderSettings {
		public static bool fog;
	}

	public static class Application {
		/// <summary>Raised by Quit; the host ends on it.</summary>
		public static event Action quitting;

		public static void Quit () { quitting?.Invoke (); }

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		/// <summary>
		/// Nothing is loaded and isDone stays false; Unity loads the scene at that build index.
		/// </summary>
		public static AsyncOperation LoadLevelAsync (int index) { return new AsyncOperation (); }
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class GUI {
		/// <summary>True in the frame whose OnGUI pass the host clicked this label in.</summary>
		public static bool Button (Rect position, string text) { return Engine.Clicked (text); }
	}

	/// <summary>Nothing is laid out, so a rectangle keeps no values.</summary>
	public struct Rect {
		public Rect (float x, float y, float width, float height) { }
	}

	public struct RaycastHit { }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float drag;
		public RigidbodyConstraints constraints;
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePositionZ = 4, FreezeRotation = 8 }

	public class Collider : Component { }

	public class WheelCollider : Collider {
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
	}

	public enum AvatarIKGoal { LeftHand, RightHand }

	/// <summary>
	/// Plays no animation: it keeps the IK goals, weights and parameters that the scripts set.
	/// </summary>
	public class Animator : Behaviour {
		readonly Dictionary<(string, AvatarIKGoal), object> goals = new Dictionary<(string, AvatarIKGoal), object> ();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public float lookAtWeight;
		public Vector3 lookAtPosition;

		public void SetIKPosition (AvatarIKGoal goal, Vector3 goalPosition) { goals [("position", goal)] = goalPosition; }

		public void SetIKRotation (AvatarIKGoal goal, Quaternion goalRotation) { goals [("rotation", goal)] = goalRotation; }

		public void SetIKPositionWeight (AvatarIKGoal goal, float value) { goals [("positionWeight", goal)] = value; }

		public void SetIKRotationWeight (AvatarIKGoal goal, float value) { goals [("rotationWeight", goal)] = value; }

		/// <summary>
		/// A goal never set throws here; Unity returns the goal's current position.
		/// </summary>
		public Vector3 GetIKPosition (AvatarIKGoal goal) { return (Vector3)goals [("position", goal)]; }

		public float GetIKPositionWeight (AvatarIKGoal goal) { return (float)goals [("positionWeight", goal)]; }

		/// <summary>
		/// Only the first weight is kept; Unity also applies the body, head, eyes and clamp
		/// weights.
		/// </summary>
		public void SetLookAtWeight (float weight, float bodyWeight = 0, float headWeight = 0, float eyesWeight = 0, float clampWeight = 0) { lookAtWeight = weight; }

		public void SetLookAtPosition (Vector3 lookAtPosition) { this.lookAtPosition = lookAtPosition; }

		public void SetBool (string name, bool value) { bools [name] = value; }

		public bool GetBool (string name) { return bools.TryGetValue (name, out bool value) && value; }
	}

	public class Camera : Behaviour { }

	public class LensFlare : Behaviour { }

	public class RequireComponent : Attribute {
		public RequireComponent (Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}

	public class HideInInspector : Attribute { }
}

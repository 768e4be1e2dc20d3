// The example host: it plays the engine's part for the game scripts. It builds the scenes in code
// (Scenes.cs), loads "Menu", then turns typed lines into frames, clicks and contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	static readonly Dictionary<Text, string> shown = new Dictionary<Text, string> ();

	public static void Main () {
		bool quit = false;
		Application.quitting += () => quit = true;
		Start ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine (e.InnerException?.Message ?? e.Message);
			}
		}
	}

	/// <summary>Registers the scenes and opens "Menu".</summary>
	public static void Start () {
		Scenes.Register ();
		SceneManager.LoadSceneAsync ("Menu", LoadSceneMode.Single);
		Engine.Step ();
		PrintTexts ();
	}

	/// <summary>Runs one typed line, then prints each active Text whose text changed.</summary>
	public static void Run (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words [0]) {
		case "wait":
			for (int i = int.Parse (words [1]); i > 0; i--)
				Engine.Step ();
			break;
		case "move":
			Find (words [1]).transform.position = new Vector3 (Number (words [2]), Number (words [3]), Number (words [4]));
			break;
		case "speed":
			var car = Find (words [1]).transform;
			car.GetComponent<Rigidbody> ().velocity = car.forward * Number (words [2]);
			break;
		case "enter":
		case "exit":
			Find (words [1]).SendMessage (words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find (words [2]).GetComponent<Collider> ());
			break;
		case "gui":
			Engine.Step (string.Join (" ", words.Skip (1)));
			break;
		case "show":
			Show (Find (words [1]));
			break;
		default:
			Click (words);
			break;
		}
		PrintTexts ();
	}

	/// <summary>Any object of the loaded scenes by name, active or not.</summary>
	public static GameObject Find (string name) {
		return Engine.Objects.FirstOrDefault (o => o.name == name) ?? throw new ArgumentException ("no object named " + name);
	}

	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }

	/// <summary>Calls the public method on every active script that has it, with a whole number or a menu.</summary>
	static void Click (string[] words) {
		object[] arguments = words.Length < 2 ? null : new object [] { int.TryParse (words [1], out int n) ? n : Find (words [1]).GetComponent<Menu1> () };
		var targets = Engine.Active ().SelectMany (o => o.GetComponents<MonoBehaviour> ())
			.Where (b => b.enabled && b.GetType ().GetMethod (words [0]) != null).ToList ();
		if (targets.Count == 0)
			Console.WriteLine ("nothing answers " + words [0]);
		foreach (var b in targets)
			b.GetType ().GetMethod (words [0]).Invoke (b, arguments);
	}

	static void Show (GameObject o) {
		Console.WriteLine (o.name + (o.activeInHierarchy ? " (active)" : " (inactive)"));
		foreach (var component in o.GetComponents<Component> ()) {
			Console.WriteLine ("  " + component.GetType ().Name);
			foreach (var field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				object value = field.GetValue (component);
				Console.WriteLine ("    " + field.Name + ": " + (value is Array items ? "[" + string.Join (", ", items.Cast<object> ()) + "]" : value));
			}
		}
	}

	static void PrintTexts () {
		foreach (var text in Engine.Active ().SelectMany (o => o.GetComponents<Text> ()))
			if (!shown.TryGetValue (text, out string before) || before != text.text) {
				shown [text] = text.text;
				Console.WriteLine (text.gameObject.name + ": " + text.text);
			}
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from empty PlayerPrefs with the host's "Menu" scene loaded.</summary>
public abstract class HostTest {
	protected HostTest () {
		PlayerPrefs.DeleteAll ();
		Host.Start ();
	}

	protected static void Run (params string[] lines) {
		foreach (var line in lines)
			Host.Run (line);
	}

	/// <summary>Runs the action and returns what it printed.</summary>
	protected static string Output (Action action) {
		var before = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (before);
		}
		return output.ToString ();
	}

	/// <summary>Opens a mission from the menu, as a player with every mission cleared would.</summary>
	protected static void Play (int mission) {
		PlayerPrefs.SetInt ("levelscleared", 19);
		Run ("Level_selected " + mission, "Load_Level1", "wait 2");
	}

	protected static T Get<T> (string name) { return Host.Find (name).GetComponent<T> (); }
}

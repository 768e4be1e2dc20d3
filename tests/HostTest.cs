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

	protected static T Get<T> (string name) { return Host.Find (name).GetComponent<T> (); }
}

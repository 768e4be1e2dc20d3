// Stand-in for the engine's scene loading (UnityEngine.SceneManagement). A scene is a builder that the
// host registers under its name; a load builds it at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager {
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly List<(string name, LoadSceneMode mode, AsyncOperation operation)> due = new List<(string, LoadSceneMode, AsyncOperation)> ();

		public static void Register (string sceneName, Action build) { builders [sceneName] = build; }

		public static AsyncOperation LoadSceneAsync (string sceneName, LoadSceneMode mode) {
			var operation = new AsyncOperation ();
			due.Add ((sceneName, mode, operation));
			return operation;
		}

		/// <summary>Single first removes the objects of the scenes before; Additive keeps them.</summary>
		internal static void BuildDue () {
			var loads = due.ToArray ();
			due.Clear ();
			foreach (var load in loads) {
				if (!builders.TryGetValue (load.name, out var build)) {
					Debug.Log ("Scene '" + load.name + "' couldn't be loaded: no scene has that name");
					continue;
				}
				if (load.mode == LoadSceneMode.Single)
					Engine.Objects.Clear ();
				build ();
				load.operation.isDone = true;
			}
		}
	}
}

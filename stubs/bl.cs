// Stand-in for the outside scene-loader and minimap assets (bl_). The loader loads a scene by name
// through SceneManager, with no loading screen; the minimap keeps the target that it is given.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class bl_SceneLoaderUtils {
	public static bl_SceneLoader GetLoader { get { return new bl_SceneLoader (); } }
}

public class bl_SceneLoader {
	public void LoadLevel (string sceneName) { SceneManager.LoadSceneAsync (sceneName, LoadSceneMode.Single); }
}

public class bl_MiniMap : MonoBehaviour {
	public GameObject m_Target;
}

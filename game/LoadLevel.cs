using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour {

	public string levelName;

	void Awake()
	{
		// MissionSelected counts from zero, so mission 0 loads "Level1".
		StartCoroutine(LoadYourAsyncScene("Level" + (PlayerPrefs.GetInt ("MissionSelected") + 1).ToString ()));
	}

	IEnumerator LoadYourAsyncScene(string sceneName)
	{
		// The Application loads the Scene in the background as the current Scene runs.
		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);

		// Wait until the asynchronous scene fully loads
		while (!asyncLoad.isDone)
		{
			yield return null;
		}
	}
}

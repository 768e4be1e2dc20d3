using UnityEngine;


public class TaptoContinue : MonoBehaviour {

	public static AsyncOperation async1;

	public Menu1 LoadingScreen;

	void Start () {

	}

	public void LoadMenu() {



		// Opens the scene named "Menu" through the shared scene loader.
		bl_SceneLoaderUtils.GetLoader.LoadLevel("Menu");







	}



	// Update is called once per frame

	void Update () {

	}







}

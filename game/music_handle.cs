using UnityEngine;
using UnityEngine.UI;
public class music_handle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A missing "music" key reads as 0, so the object stays active.
		if (PlayerPrefs.GetInt ("music") == 1) {
			this.gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

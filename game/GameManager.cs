using UnityEngine;

/// <summary>
/// Ends a mission. The mission scripts raise LevelCleared or GameOver; this shows the matching panel
/// and stops time. A cleared mission opens the next one in the menu through "levelscleared".
/// </summary>
public class GameManager : MonoBehaviour {

	public static bool LevelCleared;
	public static bool GameOver;

	public GameObject LevelClearedPanel;
	public GameObject GameOverPanel;

	void Start () {
		LevelCleared = false;
		GameOver = false;
	}

	void Update () {
		if (LevelCleared) {
			// MenuManger opens mission i once "levelscleared" is at least i.
			PlayerPrefs.SetInt ("levelscleared", Mathf.Max (PlayerPrefs.GetInt ("levelscleared"), PlayerPrefs.GetInt ("MissionSelected") + 1));
			LevelClearedPanel.SetActive (true);
			Time.timeScale = 0;
		}
		if (GameOver) {
			GameOverPanel.SetActive (true);
			Time.timeScale = 0;
		}
	}
}

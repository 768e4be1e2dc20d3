using UnityEngine;

/// <summary>
/// Ends a mission. The mission scripts raise LevelCleared or GameOver.
/// </summary>
public class GameManager : MonoBehaviour {

	public static bool LevelCleared;
	public static bool GameOver;
}

/*
 * Runs a "stay away for a set time" objective. Each frame it measures the player's distance to
 * each object tagged "AIcar" and picks the nearest among the first four. It shows that distance
 * against DistanceCondition. While the nearest car stays farther away than DistanceCondition, a
 * countdown drains the TimerValue fill bar; coming within range refills the bar. An empty bar sets
 * GameManager.LevelCleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscapeForSomeTime : MonoBehaviour {

	public Transform Player;
	public Transform wayPointContainer;
	public GameObject[] AICar;
	public Image TimerValue;
	/// <summary>
	/// Copy of Totaltime taken in Start, used as the full-bar reference and as the value restored
	/// on reset.
	/// </summary>
	float TotalInitialTime;
	public float Totaltime=120;
	float[] PlayerAICarDistance;
	int nearestCar;
	public Text infoTExt;
	public int DistanceCondition;

	void Start(){
		infoTExt.text = string.Empty;
		TotalInitialTime = Totaltime;
		TimerValue.fillAmount = 1;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		AICar = GameObject.FindGameObjectsWithTag ("AIcar");
		PlayerAICarDistance = new float[AICar.Length];
	}
	void Update(){
		// Keeps the waypoint container centred on the player every frame.
		wayPointContainer.position = Player.position;
		for (int i = 0; i < AICar.Length; i++) {
			PlayerAICarDistance [i] = Vector3.Distance (Player.position, AICar [i].transform.position);
		}
		// Reads slots 0 to 3, so at least four objects tagged "AIcar" must exist. If no branch
		// matches, nearestCar keeps the previous frame's index.
		if (PlayerAICarDistance [0] < PlayerAICarDistance [1] && PlayerAICarDistance [0] < PlayerAICarDistance [2] && PlayerAICarDistance [0] < PlayerAICarDistance [3]) {
			nearestCar = 0;
		} else if (PlayerAICarDistance [1] < PlayerAICarDistance [0] && PlayerAICarDistance [1] < PlayerAICarDistance [2] && PlayerAICarDistance [1] < PlayerAICarDistance [3]) {
			nearestCar = 1;
		} else if (PlayerAICarDistance [2] < PlayerAICarDistance [1] && PlayerAICarDistance [2] < PlayerAICarDistance [0] && PlayerAICarDistance [2] < PlayerAICarDistance [3]) {
			nearestCar = 2;
		} else if (PlayerAICarDistance [3] < PlayerAICarDistance [1] && PlayerAICarDistance [3] < PlayerAICarDistance [0] && PlayerAICarDistance [3] < PlayerAICarDistance [0]) {
			nearestCar = 3;
		}
		infoTExt.text = "Minimum Distance:\n" + Mathf.RoundToInt (PlayerAICarDistance [nearestCar]) + "/" + DistanceCondition;
		if (PlayerAICarDistance [nearestCar] > DistanceCondition) {
			Totaltime -= Time.deltaTime;
			// Example: with Totaltime 120, after 30 seconds out of range the bar reads 90/120 =
			// 0.75.
			TimerValue.fillAmount = Totaltime / TotalInitialTime;
			if (TimerValue.fillAmount <= 0) {
				GameManager.LevelCleared = true;
			}
		 } else {
			// Getting within range restarts the full countdown instead of pausing it.
			Totaltime = TotalInitialTime;
			TimerValue.fillAmount = Totaltime / TotalInitialTime;
		}
	}
}

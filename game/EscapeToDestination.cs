/*
 * Runs a "reach the destination" objective. Start waits one second before finding the
 * "Player"-tagged object, and Update does nothing until then. Afterwards it tracks the player and
 * shows the rounded distance to Destination. Within 5 units it shows a message and clears the
 * level two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EscapeToDestination : MonoBehaviour {
	public Transform Player;
	public Transform Destination;
	public Transform wayPointContainer;
	public Text DistanceText;
	bool isGetPlayer;
	void Start(){
		StartCoroutine (getCar ());
	}

	IEnumerator getCar(){
		yield return new WaitForSeconds (1);
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		isGetPlayer = true;
	}


	void Update(){
		if (!isGetPlayer) {
			return;
		}
		wayPointContainer.position = Player.position;
		float Distance = Vector3.Distance(Player.position,Destination.position);
		if (Distance < 5) {
			// Starts a new coroutine on each frame spent within range, and each one sets the flag
			// after its own wait.
			StartCoroutine (CallLevelComplete());
			DistanceText.text = "Destination Reached";
		} else {
			DistanceText.text = "Distance to Destination\n"+Mathf.RoundToInt(Distance).ToString();
		}
	}

	IEnumerator CallLevelComplete(){
		yield return new WaitForSeconds (2);
		GameManager.LevelCleared = true;

	}
}

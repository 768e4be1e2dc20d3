/*
 * Counts Totaltime down to zero, showing the rounded seconds and a fill bar, and sets
 * GameManager.GameOver once time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerCondition1 : MonoBehaviour {

	public Transform Player;
	public Transform AICar;


	public Image TimerValue;
	public float Totaltime=60.0f;
	private float TotalInitialTime;

	public Text timerText;

	void Start () {
		TotalInitialTime = Totaltime;
		TimerValue.fillAmount = 1;

		Player=GameObject.FindGameObjectWithTag("Player").transform;
		AICar=GameObject.FindGameObjectWithTag("AIcar").transform;
	}
	
	void Update () {
		Totaltime -= Time.deltaTime;
		// Holding at zero keeps the text from going negative and leaves the bar at 0 every frame
		// after.
		if (Totaltime <= 0) {
			Totaltime = 0;
		}
		timerText.text = Mathf.RoundToInt (Totaltime).ToString ();
		TimerValue.fillAmount = Totaltime / TotalInitialTime;
		if(TimerValue.fillAmount<=0)
		{
			GameManager.GameOver = true;
		}
	}
}

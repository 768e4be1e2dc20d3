/*
 * Runs a capture meter and a countdown bar each frame. The meter fills while the player is close
 * to a slow AI car; when it is full, the car loses control and the level is cleared. When the
 * countdown runs out, the game is set to over.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerCondition : MonoBehaviour {

	public Image CaptureIndicator;
	public Transform Player;
	public Transform AICar;
	public float CaptureDelta;
	public float MinCaptureDistance;
	public float MinCaptureVelocity;

	public Image TimerValue;
	public float Totaltime=60.0f;
	private float TotalInitialTime;

	
	void Start () {
		TotalInitialTime = Totaltime;
		TimerValue.fillAmount = 1;

		CaptureIndicator.fillAmount = 0;

		Player=GameObject.FindGameObjectWithTag("Player").transform;
		AICar=GameObject.FindGameObjectWithTag("AIcar").transform;
		
	}
	
	void Update () {
		float d=Vector3.Distance(Player.position,AICar.position);
		if (d <= MinCaptureDistance && AICar.gameObject.GetComponent<Rigidbody>().velocity.magnitude < MinCaptureVelocity) {
			// Lerp from a to a + CaptureDelta with t = deltaTime adds CaptureDelta per second, and
			// the drain removes twice that. With CaptureDelta 0.2, the meter takes 5 s to fill and
			// 2.5 s to empty.
			CaptureIndicator.fillAmount = Mathf.Lerp (CaptureIndicator.fillAmount, CaptureIndicator.fillAmount + CaptureDelta, Time.deltaTime);
		} else
			CaptureIndicator.fillAmount = Mathf.Lerp (CaptureIndicator.fillAmount, CaptureIndicator.fillAmount - 2 * CaptureDelta, Time.deltaTime);
		CaptureIndicator.fillAmount = Mathf.Clamp (CaptureIndicator.fillAmount, 0.0f, 1.0f);
		if (CaptureIndicator.fillAmount >= 1) {
			AICar.GetComponent<RCC_CarControllerV3>().canControl=false;
			AICar.GetComponent<RCC_CarControllerV3>().enabled=false;
			AICar.GetComponent<RCC_AICarController>().enabled=false;
			GameManager.LevelCleared = true;
		}
		Totaltime -= Time.deltaTime;
		TimerValue.fillAmount = Totaltime / TotalInitialTime;
		if(TimerValue.fillAmount<=0)
		{
			GameManager.GameOver = true;
		}
	}
}

/*
 * Fills the parking Image while a Player or Vehicle stays in this trigger. On reaching full, it
 * marks the level cleared and starts the LevelMoney payout; leaving the trigger resets the fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelClear : MonoBehaviour {

	public GameObject parking;
	private float fillValue;
	private bool startFilling;
	// Use this for initialization
	void Start () {
		fillValue = 0;
		startFilling = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!startFilling)
			return;
		// Lerp only approaches its target, so aiming past 1 lets fillValue actually reach 1.
		fillValue = Mathf.Lerp (fillValue, 1.2f, Time.smoothDeltaTime);
		parking.GetComponent<Image> ().fillAmount = fillValue;
		if (fillValue >= 1) {
			GameManager.LevelCleared = true;
			GameObject.Find("EarnedThroughLevels").GetComponent<LevelMoney>().UpdatingMoney();
			// Stopping here makes the payout run once per completed fill.
			startFilling = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Vehicle") {
			startFilling = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Vehicle")
		{
			fillValue = 0;
			parking.GetComponent<Image>().fillAmount = fillValue;
			startFilling = false;
		}
	}
}

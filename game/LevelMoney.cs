/*
 * Computes the level reward when LevelClear calls UpdatingMoney: the 3000 base is scaled by the
 * damage Image's fill, added to the saved Cash and shown in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMoney : MonoBehaviour {

	private float TotalMoney;
	public GameObject damageFill;
	private float damageFillAmount;
	// Use this for initialization
	void Start () {
		TotalMoney = 3000;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void UpdatingMoney()
	{
		damageFillAmount = damageFill.GetComponent<Image> ().fillAmount;
		Debug.Log (damageFillAmount);
		// For example, a fill of 0.5 pays 1500.
		TotalMoney = damageFillAmount * TotalMoney;
		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + (int)TotalMoney);

		this.gameObject.GetComponent<Text> ().text = ((int)TotalMoney).ToString ();
	}
}

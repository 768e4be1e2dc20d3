/*
 * Holds only an inspector-editable array of strings named discription.
 */
using UnityEngine;
using UnityEngine.UI;

public class dis : MonoBehaviour {
	public string[] discription;
}

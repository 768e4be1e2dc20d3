using UnityEngine;

public class MissionsDesc : MonoBehaviour {

	private Animator anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Needs Start to have run first, since that is where anim is set.
	/// </summary>
	public void ShowDialogue()
	{
		anim.SetBool ("Show", true);
	}

	public void RemoveDialogue()
	{
		anim.SetBool ("Show", false);
	}
}

/*
 * Pins the character's hands to the LeftHand and RightHand targets and turns its gaze toward Head
 * during the Animator's IK pass.
 */
using UnityEngine;

public class IKController : MonoBehaviour {
	public Transform LeftHand;
	public Transform RightHand;
	public Transform Head;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnAnimatorIK()
	{
		// A weight of 1 gives each target full control over the animated pose. OnAnimatorIK runs
		// only when IK Pass is enabled on an Animator layer.
		GetComponent<Animator> ().SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
		GetComponent<Animator> ().SetIKPosition (AvatarIKGoal.LeftHand, LeftHand.position);
		GetComponent<Animator> ().SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);
		GetComponent<Animator> ().SetIKRotation (AvatarIKGoal.LeftHand, LeftHand.rotation);


		GetComponent<Animator> ().SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
		GetComponent<Animator> ().SetIKPosition (AvatarIKGoal.RightHand, RightHand.position);
		GetComponent<Animator> ().SetIKRotationWeight (AvatarIKGoal.RightHand, 1);
		GetComponent<Animator> ().SetIKRotation (AvatarIKGoal.RightHand, RightHand.rotation);

		GetComponent<Animator> ().SetLookAtWeight (1,1,1,1,0);
		GetComponent<Animator> ().SetLookAtPosition (Head.position);
	}
}

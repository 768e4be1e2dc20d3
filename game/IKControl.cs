using UnityEngine;




/// <summary>
/// Pulls the hands toward target transforms. Unity calls OnAnimatorIK only when the Animator layer
/// has IK Pass enabled.
/// </summary>
public class IKControl : MonoBehaviour {

	

	protected Animator animator;

	

	public bool ikActive = false;

	public Transform rightHandObj = null;

	public Transform leftHandObj = null;



	// Use this for initialization

	void Start () 

	{

		animator = GetComponent<Animator>();

	}



	void Update()

	{

	}



	//a callback for calculating IK

	void OnAnimatorIK()

	{

		// The Animator is fetched in Start; objects without one get no IK.
		if(animator) 

		{

			//make hand follow obj

			if (ikActive) 

			{

				// Set the right hand target position and rotation, if one has been assigned

				if(rightHandObj != null) 

				{

					// Weight 1 makes the hand reach the target fully, overriding the animated
					// pose.
					animator.SetIKPositionWeight(AvatarIKGoal.RightHand,1);

					animator.SetIKRotationWeight(AvatarIKGoal.RightHand,1);    

					animator.SetIKPosition(AvatarIKGoal.RightHand,rightHandObj.position);

					animator.SetIKRotation(AvatarIKGoal.RightHand,rightHandObj.rotation);

				}        

				

				if(leftHandObj != null) 

				{

					animator.SetIKPositionWeight(AvatarIKGoal.LeftHand,1);

					animator.SetIKRotationWeight(AvatarIKGoal.LeftHand,1);    

					animator.SetIKPosition(AvatarIKGoal.LeftHand,leftHandObj.position);

					animator.SetIKRotation(AvatarIKGoal.LeftHand,leftHandObj.rotation);

				}        

			}

			

			//if the IK is not active, set the position and rotation of the right hand back to the original position

			else 

			{         

				// With weight 0 the animation pose wins again; this resets only the right hand and
				// look-at.
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand,0);

				animator.SetIKRotationWeight(AvatarIKGoal.RightHand,0);

				animator.SetLookAtWeight(0);

			}

		}

	}    

}

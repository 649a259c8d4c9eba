using UnityEngine;

/// <summary>
/// Drives look-at and body placement through the Animator's IK pass each frame.
/// </summary>
public class lookAtPiece : MonoBehaviour {
	protected Animator avatar; 		 //A reference to the attached animator's component

	public bool ikActive = false;	// Variable to turn IK on and off
	public Transform bodyObj = null; // Object whose position and rotation the body takes;
	public Transform lookAtObj = null; // Object that the body is looking at;
	public float lookAtWeight = 1.0f;
	
	public float leftFootWeightPosition = 1.0f;
	public float leftFootWeightRotation = 1.0f;
	public float rightFootWeightPosition = 1.0f;
	public float rightFootWeightRotation = 1.0f;

	public float leftHandWeightPosition = 1.0f;
	public float leftHandWeightRotation = 1.0f;
	public float rightHandWeightPosition = 1.0f;
	public float rightHandWeightRotation = 1.0f;
	
	//if attached to a humanoid character, you can define to look at body, head, eyes or none
	
	//	lookAtWeight – between 0 and 1;
	//it defines the percentage to use the lookAt IK transformation
	//it has 4 floats defining breakdown of the lookAtWeight:
	
	//	-x=0 body
	//–x=1 head
	//–x=2 eyes
	//	then the last parameter clamp – (0-1) clamps the total weight or not.
	//The nearer to 1 the more you limit the movement of the head or body to make it look more natural.
	//You may want to relax these a bit when going beyond 90degs look at position
	//The method should be called in the OnAnimatorIK function

	// Use this for initialization
	void Start () {
		avatar = GetComponent<Animator>();
	}

	//Callback for setting up animation IK.
	void OnAnimatorIK(int layerIndex){
		// Runs only after Start has found an Animator and while ikActive is set, so it does
		// nothing until both hold.
		if(avatar && ikActive){
			// Weights in order: overall look-at weight, then body 1.0, head 0.6, eyes 1.0, clamp
			// 0.5. The body follows fully, the head only partly.
			avatar.SetLookAtWeight (lookAtWeight, 1.0f, 0.6f, 1.0f, 0.5f);

			// Body and look target are set apart, so either may stay null and the other still
			// applies.
			if(bodyObj != null){
				avatar.bodyPosition = bodyObj.position;
				avatar.bodyRotation = bodyObj.rotation;
			}  
			
			if(lookAtObj != null){
				avatar.SetLookAtPosition(lookAtObj.position);
			}
		}
	}
	/// <summary>
	/// Swaps the look target at runtime. The new target takes effect from the next IK pass.
	/// </summary>
	public void SetLook(Transform l){
		lookAtObj = l;
	}
}

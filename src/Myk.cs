/*
 * Drives the Animator's IK so the head looks ahead and both hands hold fixed points in front of
 * the body. Start builds two empty child transforms as hand targets, each 1.25 forward, 0.5 up and
 * 0.3 to one side. OnAnimatorIK then pins the hands to these targets on each IK pass while the
 * root Perso is alive, and releases them once it is dead.
 */
using UnityEngine;

public class Myk : MonoBehaviour {
	Animator meca;
	Perso pp;

	public Transform hand_gauche;
	public Transform hand_droite;
	public bool lookat = true;
	// Use this for initialization
	void Start () {
		meca = this.gameObject.GetComponent<Animator> ();
		pp = transform.root.GetComponent<Perso> ();
		hand_gauche = (new GameObject ()).transform;
		// Parenting to this transform makes the targets move and turn with the body, so the
		// offsets set here stay fixed relative to it.
		hand_gauche.SetParent(transform);
		hand_gauche.transform.position = transform.position + (transform.forward * 1.25f) + (transform.up * 0.5f) + (transform.right * 0.3f);
		hand_gauche.eulerAngles = new Vector3(180,0,0);
		hand_droite = (new GameObject ()).transform;
		hand_droite.SetParent(transform);
		hand_droite.transform.position = transform.position + (transform.forward * 1.25f) + (transform.up * 0.5f) - (transform.right * 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnAnimatorIK(){
		if(lookat){
			// The look point is 3 units ahead of the pivot and 2.5 units up.
			meca.SetLookAtPosition( transform.position + transform.forward * 3.0f + new Vector3(0,2.5f,0));
			meca.SetLookAtWeight(1.0f,0.6f,0.6f);
		}
		if (meca) {
			if( hand_droite != null && (!pp.stat.dead)){
				meca.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
				meca.SetIKRotationWeight(AvatarIKGoal.RightHand, 1);  
				meca.SetIKPosition(AvatarIKGoal.RightHand, hand_droite.position);
				meca.SetIKRotation(AvatarIKGoal.RightHand, hand_droite.rotation);
			}
			else{
				// Weights of 0 give the arm back to the animation, so a dead character's hands are
				// no longer held.
				meca.SetIKPositionWeight(AvatarIKGoal.RightHand, 0);
				meca.SetIKRotationWeight(AvatarIKGoal.RightHand, 0);
			}
				if (hand_gauche != null && (!pp.stat.dead)) {
					meca.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
					meca.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);  
					meca.SetIKPosition (AvatarIKGoal.LeftHand, hand_gauche.position);
					meca.SetIKRotation (AvatarIKGoal.LeftHand, hand_gauche.rotation);
				} else {
					meca.SetIKPositionWeight (AvatarIKGoal.LeftHand, 0);
					meca.SetIKRotationWeight (AvatarIKGoal.LeftHand, 0);
				}



		}



	}


}

/*
 * Makes a character jump: a helper object follows a DOTween arc 25 units ahead and 7.5 high over
 * 0.75 seconds. Update steers the CharacterController toward that helper and blocks normal
 * movement until the after timer clears injump.
 */
using UnityEngine;
using DG.Tweening;

public class superjump : MonoBehaviour {

	public Basic_anim action;
	public Skill start_jump;
	public Skill end_jump;
	public float speed = 15;
	public bool injump;
	public Sequence my;
	public GameObject[] target;
	public GameObject Help;

	// Use this for initialization
	void Start () {
		DOTween.Init();
		action = gameObject.GetComponent<Basic_anim> ();
		Help = new GameObject ();
	}
	
	public void JJ(){
		Debug.Log ("Jumps");

		Help.transform.position = transform.position;
		Help.transform.rotation = transform.rotation;
	
		my = DOTween.Sequence ();

		my.Append(Help.transform.DOJump(transform.position+transform.forward*25, 7.5f, 1, 0.75f, false));
		my.SetLoops (0);
		my.Play ();
		injump = true;
		// Cancelling first makes a repeated jump restart the 0.75-second timer.
		CancelInvoke ("after");
		Invoke ("after" , 0.75f);
	}
	void after(){
		injump = false;
	}

	void OnControllerColliderHit(ControllerColliderHit hit)
	{
	}
	void Update () {
		if (ETCInput.GetButtonDown ("jump") && action.OnGroud == true) {
			JJ ();
		}

		if (injump == true) {

			Vector3 gg = Help.transform.position - transform.position;
			transform.LookAt (Help.transform);



			// Moves by the gap to the helper scaled by speed and deltaTime; with speed 15 at 60
			// fps, a quarter of the gap is covered each frame.
			action.car.Move(gg * speed * Time.deltaTime);
			action.can_move = false;
		} else {
			action.can_move = true;
		}

	}
}

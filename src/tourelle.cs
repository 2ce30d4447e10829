/*
 * Turns a turret toward a Player-tagged object that enters its trigger and fires at it through a
 * self-rescheduling Invoke every 0.75 to 1.5 seconds. Firing stops when the target leaves or the
 * turret dies. takedmg plays the death animation, disables the sphere collider and removes the
 * turret 1.5 seconds later. The turret also removes itself once it is more than 25 units from
 * easy.me.player.
 */
using UnityEngine;

public class tourelle : MonoBehaviour {

	public bool dead;
	public Animator meca;
	public Skill action;
	public GameObject Target;
	public float target_distance;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (dead == true) {
			return;
		}

		if (Target != null) {
			lookme (Target);
		}
		float n = Vector3.Distance (transform.position, easy.me.player.transform.position);
		if (n > 25f) {
			Destroy (gameObject);
		}
	}
	public void  takedmg() {
		if (dead == true) {
			return;}
		// Pending shots are cancelled before dying, and dead then stops every other handler.
		CancelInvoke ("aftershoot");
		dead = true;
		meca.Play ("Base Layer.dead");
		gameObject.GetComponent<SphereCollider> ().enabled = false;
		Invoke ("repop", 1.5f);
	}
	public void repop(){
		Destroy (gameObject);
	}

	public void aftershoot(){
		if (dead == true) {
			return;
		}
		if (Target != null) {
			action.Action ();
			Target.SendMessage ("takedmg_direct2", 1, SendMessageOptions.DontRequireReceiver);
			// Each shot schedules the next, so firing continues only while Target stays set.
			Invoke ("aftershoot", Random.Range (0.75f, 1.5f));
		}
	}
	public void OnTriggerEnter(Collider other){
		if (dead == true) {
			return;}

		if (other.gameObject.tag == "Player") {
			Target = other.gameObject;
			// Prevents double scheduling when a second player enters while a shot is pending.
			if (IsInvoking ("aftershoot") == false) {
				Invoke ("aftershoot", Random.Range (0.75f, 1.5f));
			}
		}
	}
	public void OnTriggerExit(Collider other){
		if (dead == true) {
			return;}

		if (other.gameObject == Target) {
			CancelInvoke ("aftershoot");
			Target = null;
		}
	}
	public void lookme(GameObject tt){
		if (tt != null && dead == false) 
		{
			Vector3 lookPos = tt.transform.position - transform.position;
			lookPos.y = 0;
			var rotation = Quaternion.LookRotation(lookPos);
			// A Lerp factor of deltaTime times 4 eases the turn instead of snapping it.
			transform.rotation = Quaternion.Lerp (transform.rotation, rotation, Time.deltaTime * 4);
			Vector3 ttt = transform.position;
			Vector3 ttt2 = tt.transform.position;
			ttt.y = 0;
			ttt2.y = 0;
			// Measured on the ground plane, ignoring height.
			target_distance = Vector3.Distance (ttt, ttt2);
		}
	}
}

/*
 * Emits smoke based on how fast the object moves. Start spawns a Smoke prefab from Resources
 * behind it, copies its material onto the existing Smoke child, and waits a second before
 * measuring. Update then derives speed from the position change per frame, emits when that speed
 * exceeds big, and sets audio volume and pitch from it.
 */
using UnityEngine;
using System.Collections;

public class ParticuleMagnitude : MonoBehaviour {
	bool ready;
	public Vector3 last_pos;
	public Vector3  calcul_velocity;
	public float Magnitude;
	public ParticleSystem party;
	public float big;
	public int cout;
	public AudioSource son ;
	public string str="magnitude";
	IEnumerator Start(){
		GameObject old_smoke = this.transform.Find("Smoke").gameObject;
		var smoke = (GameObject)Object.Instantiate(Resources.Load("Smoke"),transform.position,Quaternion.identity);
		smoke.transform.parent = this.transform;
		smoke.transform.localPosition = new Vector3(0,0.5f,-5);
		party = smoke.GetComponent<ParticleSystem>();
		old_smoke.GetComponent<ParticleSystemRenderer>().material = smoke.GetComponent<ParticleSystemRenderer>().material;
		yield return new WaitForSeconds(1);
		last_pos = transform.position;
		ready = true;



	}

	// Update is called once per frame
	void Update () {
		if (!ready) {
			return;
		}
		if (party == null) {
		} else {
				// This uses last frame's speed, since Magnitude is only updated below; the two
				// Emit calls give 2 × cout particles.
				if (Magnitude>big){
			party.Emit (cout);
			party.Emit(cout);
				}
		}
	// Speed in units per second; last_pos starts where the object stood when measuring began.
	calcul_velocity = (transform.position - last_pos) /  Time.deltaTime;
		Magnitude = calcul_velocity.magnitude;
		last_pos = transform.position;
		if (son != null) {
			son.volume =  Mathf.Clamp01 (Magnitude * 2.5f);
			son.pitch= Mathf.Clamp01 (Magnitude * 2.5f);
		}
		}
}

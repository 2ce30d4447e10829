/*
 * On Awake, collects every child ParticleSystem and reads the lvl of a Growup found in the scene,
 * then loops over the systems.
 */
using UnityEngine;



public class particuleScale : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		ParticleSystem[] parti = this.gameObject.GetComponentsInChildren<ParticleSystem> ();
		float size = FindObjectOfType<Growup> ().lvl;
		foreach (ParticleSystem p in parti) {
				}
	}

	void Start(){

	}
	void Update(){

	}
}

/*
 * Switches the root Perso's mana between two repeating timers. Regen adds 1 every 0.1 s. While
 * secondary is held, use drains 0.25 every 0.01 s and counts a build while mana remains. Update
 * swaps the timers when the state changes and fades the audio and effect to match.
 */
using UnityEngine;

public class SpecialWeapon : MonoBehaviour {
	Perso pp;
	public float volume;
	public GameObject fx;
	public AudioSource audio ;
	// Use this for initialization
	void Start () {
		pp =  this.gameObject.transform.root.GetComponent<Perso>();
		InvokeRepeating ("regen", 0.10f, 0.1f);
		audio =this.gameObject.GetComponent<AudioSource>();
	}
	void use(){


		pp.stat.mana = Mathf.Clamp(pp.stat.mana - 0.25f,0,100);
		if (pp.stat.mana != 0) {
						manage.me.HautFait.build++;
				}
	}
	void regen(){
		pp.stat.mana = Mathf.Clamp(pp.stat.mana + 1f,0,100);
	}
	// Update is called once per frame
	void Update () {
		if (pp.secondary) {
						if (pp.stat.mana != 0) {
								audio.volume = Mathf.MoveTowards (audio.volume, 0.5f, Time.deltaTime * 5);
								fx.SetActive (true);
						} else {
								fx.SetActive (false);
								audio.volume = Mathf.MoveTowards (audio.volume, 0, Time.deltaTime * 5);
						}
						if (IsInvoking ("regen")) {
								// CancelInvoke with no argument stops every pending Invoke on this
								// component, so only one timer runs at a time.
								CancelInvoke ();
								InvokeRepeating ("use", 0.01f, 0.01f);
						}
				} else {
			audio.volume = Mathf.MoveTowards (audio.volume, 0, Time.deltaTime * 5);
			if (IsInvoking ("use")) {
				CancelInvoke ();
				// Back to regen mode at its starting rate: +1 mana every 0.1 s.
				InvokeRepeating ("regen", 0.1f, 0.1f);
			}
			fx.SetActive (false);
				}
	}
}

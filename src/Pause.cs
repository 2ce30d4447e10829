/*
 * Runs a pause screen. Start freezes time, disables every Perso and marks the menu not ready.
 * Continue, or destroying the object, re-enables the Perso objects that still exist and sets the
 * time scale back to 1.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class Pause : MonoBehaviour {
	List<Perso> list_perso;
	public GameObject info_We_Lost_Control;
	// Use this for initialization
	void Start () {
		Time.timeScale = 0;
		list_perso = FindObjectsOfType<Perso> ().ToList ();
		Menuz.me.ready = false;
		foreach( Perso hh in list_perso){
			hh.enabled = false;
		}	
		if (manage.me.we_lost_controler) {
			info_We_Lost_Control.SetActive(true);
		} 
	}
	public	void Restart() {
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);

	}
	public	void Quit() {
		SceneManager.LoadScene ("Menu");

		
	}
	void OnDestroy(){
		foreach (Perso hh in list_perso) {
			if(hh!=null){
			hh.enabled = true;
			}
		}
		Time.timeScale = 1;
	}
	public	void Continue() {


		Time.timeScale = 1;
				foreach (Perso hh in list_perso) {
						if(hh!=null){
						hh.enabled = true;
						}
				}
				Destroy (this.gameObject);
	
		
	}
	int g;
	int gg;
	// Update is called once per frame
	void Update () {
		g++;
		gg++;
		// Update still runs at time scale 0, so the pause counts frames: menu input is read every
		// tenth frame, and the menu becomes ready at the 150th.
		if (g % 10 == 0) {
			Menuz.me.myinput ();

		}
		if (g % 150 == 0) {
			Menuz.me.ready = true;
		}
	}
}

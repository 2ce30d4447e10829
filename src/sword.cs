/*
 * Performs melee hits for the entity whose info sits under the same root. When
 * ready_to_fight(true) runs, it collects every info found under colliders within size of this
 * transform. It then calls takedmg on each one from another team.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class sword : MonoBehaviour {
	public bool ready;
	public info action;
	public bool bot;
	public float size = 1.5f;
	public bool d;
	public bool security;
	public bool check;
	// Use this for initialization
	void Start () {
		action = gameObject.transform.root.GetComponentInChildren<info>();
		bot = action.bot;
		// systemd sets d every 0.1 seconds, and nothing here clears it.
		InvokeRepeating ("systemd", 0.1f, 0.1f);
	}
	
	public void systemd(){
		
			d = true;
		
	}
	void Update () {
	}
	void ready_to_fight(bool read){

		ready = read;
		
	
		Debug.Log (transform.root.name+"ready_to_fight");
		if(read == true){
			var found = Physics.OverlapSphere(transform.position, size).ToList();
			int i = 0;
			all.Clear ();
			foreach(Collider a in found){
				if(a.transform.root.GetComponentInChildren<info>() != null ){
					all.Add (a.transform.root.GetComponentInChildren<info>());
				}
			
			}
				
			// Several colliders can share one root, so duplicates are removed to hit each entity
			// once.
			all = all.Distinct().ToList();
			
			
				for (; i<all.Count;i++) {
					// Skips its own entity and its teammates.
					if(all [i] != action && all[i].team != action.team){
						all [i].takedmg (action);}
					
				}
		}
	}
	IEnumerator after(bool read){
		

		// Applies the new ready value and clears lobj after a 0.15-second delay.
		yield return new WaitForSeconds (0.15f);
		ready = read;
		lobj.Clear ();
	}
	public List<info> all;
	public List<Transform> lobj;
	public List<Basic_anim> basic;
	public bool check_team;
}

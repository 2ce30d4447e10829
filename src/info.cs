/*
 * Holds a unit's stats and handles its registration, damage and death. Start registers the unit
 * with easy.me, instantiates its UI and skill prefabs and caches child components, then after the
 * frame ends runs setup and can attach a weapon. takedmg turns an attacker's stats into a damage
 * figure for HitMe, which lowers life, plays hit feedback and calls check_if_life to run the
 * one-time death sequence. The attacker's Calcul_dmg logs into its dps_list, so stat.dps is the
 * damage this unit dealt in the last second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class info : MonoBehaviour {
	public bool select;
	public int iam;
	public int team;

	public int lvl;
	public Stat base_stat;
	public Stat stat;
	public List<Stat> all_stat = new List<Stat> ();

	public GameObject Canvas;
	public GameObject Skill;

	public bool dosetup;
	public bool force_easy;
	public bool create_weapon;
	public bool end_on_dead;
	public bool bot;
	public bool boss;
	[Header ("Onhit")]
	public bool invu;
	public bool dead;
	public bool see_txt;
	[Header ("Ondead")]
	public float destroy_after = 0;
	[HideInInspector]
	public Basic_anim basic;
	[HideInInspector]
	public Animator meca;
	public Make_Action On_dead;
	public Make_Action On_hit;
	[HideInInspector]
	public bool canmove = true;
	public zmeca fast;
	[HideInInspector]
	public deplace dep;
	[HideInInspector]
	public cible cib;

	[System.Serializable]
	public class Make_Action {
		public GameObject Obj;
		public UnityEngine.Events.UnityEvent Event;
		public int score;
	}
	public void Set_bot(bool bo)
{
	bot = bo;
}
	public void Set_boss(bool bo)
{
	boss = bo;
}
public void Set_team(int i)
{
	team = i;
}
	public void Set_iam(int i)
{
iam = i;
}
	public void heal()
{
	{
		stat.life = stat.max_life;
	}
}
	public void hitme()
{
	{
		easy.me.iam = gameObject;
	}
}
	public void Awake()
{
}
	/// <summary>
	/// This undoes the registration made in Start. check_if_life disables every MonoBehaviour in
	/// children, this one included, so a dead unit leaves both lists too.
	/// </summary>
	public void OnDisable()
{
		if (easy.me != null) {
			easy.me.all_info.Remove (this);
			easy.me.team [team].unit.Remove (gameObject);
			
		}
		
}
private IEnumerator Start()
{
easy.me.all_info.Add (this);
easy.me.team [team].unit.Add (gameObject);
		if (Canvas != null) {
			GameObject ui = Instantiate (Canvas, transform.position, Quaternion.identity) as GameObject;
			ui.transform.SetParent (transform);
			ui.SetActive (true);
		}
		if (Skill != null) {
			Skill = Instantiate (Skill, transform.position, transform.rotation) as GameObject;
			Skill.transform.SetParent (transform);
			Skill.SetActive (true);
		}

		
		
		if (meca == null && GetComponentInChildren<Animator> () != null) {
			
			meca = GetComponentInChildren<Animator> ();
		}
		if (GetComponentInChildren<Basic_anim> () != null) {
			basic = GetComponentInChildren<Basic_anim> ();
		}
	
		
		if (GetComponentInChildren<cible> () != null) {
			cib = GetComponentInChildren<cible> ();
		}
		if (GetComponentInChildren<deplace> () != null) {
			dep = GetComponentInChildren<deplace> ();
		}
		// Waiting for the end of the frame lets this frame's other Start and Update calls run
		// before setup reads the player's stats.
		yield return new WaitForEndOfFrame ();
		
		if (dosetup) {
			setup ();
		}
		if (create_weapon) {
		// Needs a humanoid Animator in meca. The weapon prefab is parented to the right-hand bone
		// with zero local position and rotation.
		GameObject bone = meca.GetBoneTransform (HumanBodyBones.RightHand).gameObject;
			int ii = 0;
			if (bot) {
				ii = 1;
			}
			// Bots take the next weapon in the list: with 3 weapons and inweapon 2, a bot gets
			// index (2 + 1) % 3 = 0 and any other unit gets index 2.
			GameObject toinst = manage.me.weapon [(manage.me.inweapon + ii) % manage.me.weapon.Count].iam;
			Transform instweap = Instantiate (toinst.transform, bone.transform.localPosition, Quaternion.identity) as Transform;
			instweap.transform.parent = bone.transform;
			instweap.transform.localEulerAngles = Vector3.zero;
			instweap.transform.localPosition = Vector3.zero;
		}

if (bot) {
				yield return new WaitForSeconds (0.1f);
			}
			if (gameObject.CompareTag("GameController")) {
			bot = true;
			}
	}
	public void Upgrade()
{
	lvl++;
}
	public void setup()
{
	// For a boss, stat.atk becomes the player's life / 75 + 1, and stat.max_life becomes the
	// player's atk × 50 plus atk × (inlevel + 1). With life 300, atk 10 and inlevel 2, that gives
	// atk 5 and max_life 500 + 30 = 530.
	if (boss) {
			
			int boss_hp = 0, boss_dmg = 0;
			boss_hp = (easy.me.scriptplayer.stat.life / 75) +1;
			
			boss_dmg = (int)((easy.me.scriptplayer.stat.atk * 50) + (easy.me.scriptplayer.stat.atk * (manage.me.inlevel + 1)));
			
		stat.atk = boss_hp;	
		stat.max_life = boss_dmg;		
	}
	
	
	

	stat.life = stat.max_life;
}
	public void takedmgb()
{
	HitMe (50f);
	
}
	public void takethis(float dd)
{
		Debug.Log (" INFO takethis");
		HitMe (dd);
	
}
public void takedmg(info action)
{
	// A living unit ignores damage credited to itself.
	if (action == this && !dead) {
			
			return;


		}
		
			float fast_mul = 1;
		if (action.fast!= null) {
			fast_mul = action.fast.Dmg_Multiplier;
		}
		
		Debug.Log ("Info takedmg" + gameObject.name);
			// Base damage is attack times attack speed, times the attacker's fast_mul.
			float final_dmg =   action.stat.atk * action.stat.speed_atk * fast_mul ;
			bool ss = false;
			// Integer Random.Range(0, 100) gives 0 to 99, so critique 25 is a 25% chance.
			// critique_factor 50 then scales the damage by 1.5: atk 20 × speed_atk 1 × fast_mul 1
			// = 20 becomes 30.
			if (Random.Range (0, 100) < action.stat.critique) {
					final_dmg *= 1 + (action.stat.critique_factor / 100f);		
					ss = true;
			}
		
		
		
			HitMe (final_dmg,ss);
			// The counters get the damage truncated to int and the attacker's dps log gets it
			// floored, while HitMe received the full float.
			action.stat.count_done_dmg += (int)final_dmg;
			stat.count_take_dmg += (int)final_dmg;
			action.Calcul_dmg (final_dmg);
	
}
	public void HitMe(float dmg,bool iscritique = false)
	//Take dmg of current unit ( launch when hit effect )
	{
		
		if (fast != null) {
			if(fast.invu)
				{return;}
		}
		if (!invu && !dead) {
			// invu stays set until after_hit runs 0.1 seconds later, so any other hit in that
			// window is dropped entirely.
			invu = true;
			Debug.Log (dmg + "Info takedmg" + gameObject.name);
			stat.life -= (int)(dmg);

			if (On_hit.Obj != null) {
				GameObject fx = Instantiate (On_hit.Obj, transform.position, transform.rotation) as GameObject;
				Destroy (fx, 5);
			}
On_hit.Event.Invoke ();
			easy.me.score += (int)dmg;
			gameObject.transform.root.BroadcastMessage ("hit",SendMessageOptions.DontRequireReceiver);
			

			
			if (see_txt == true) {
				GameObject Atxt_dmg = (GameObject)(Instantiate (Resources.Load ("txt_dmg"), transform.position, Quaternion.identity));
				Atxt_dmg.GetComponent<txtdmg> ().st = Helpme.Kstring (dmg);
				if (iscritique) {
					Atxt_dmg.GetComponent<txtdmg> ().iscritique = true;
				}
			}

			if (meca != null ) {
				if (meca.isInitialized) {

					int curmoving = meca.GetCurrentAnimatorStateInfo (0).fullPathHash;
					if (curmoving != Animator.StringToHash ("Base Layer.hit")) {
						meca.SetBool ("hit", true);
					}
				}
			}

  			check_if_life();
				Invoke ("after_hit", 0.1f);
			}

			
			
		
	}
	public void check_if_life()
{
		if (stat.life <= 0) {

	if (!dead) {
		
		if (end_on_dead) {
		easy.me.Finish(); 
		
		}
		dead = true;
		if (On_dead.Obj != null) {
			GameObject fx= Instantiate(On_dead.Obj,transform.position,transform.rotation) as GameObject;
			Destroy(fx,5);
		}
		On_dead.Event.Invoke ();
		// Clearing the root's tag takes the unit out of tag-based lookups. Set_dead is then
		// broadcast to every component under the root.
		transform.root.tag = "Untagged";
		
		gameObject.transform.root.BroadcastMessage ("Set_dead",true, SendMessageOptions.DontRequireReceiver);
		
		if (meca != null) {
			if (meca.isInitialized) {
				
				
				
				meca.SetBool("dead",true);
				
			}
		}
		// An instance_Random child is detached and given a convex collider, a rigidbody and an
		// explosion force, then destroyed after 3 seconds. Its subtree needs a MeshRenderer.
		if (gameObject.GetComponentInChildren<instance_Random> () != null) {
			
			var burst = gameObject.GetComponentInChildren<instance_Random> ();
			burst.transform.parent = null;
			MeshRenderer rr = burst.transform.GetComponentInChildren<MeshRenderer> ();
			rr.gameObject.AddComponent<MeshCollider> ();
			rr.gameObject.GetComponent<MeshCollider> ().convex = true;
			burst.gameObject.AddComponent<Rigidbody> ();
			burst.gameObject.GetComponent<Rigidbody>().AddExplosionForce (10, burst.transform.position, 10);
			Destroy (burst.gameObject, 3);
		}

		// Any non-zero destroy_after scatters every child mesh the same way, negative values
		// included, even though those keep the unit itself.
		if (destroy_after != 0) {
			var mesh = gameObject.GetComponentsInChildren<MeshRenderer> ();
			foreach (MeshRenderer rr in mesh) {
				rr.transform.parent = null;
				rr.gameObject.AddComponent<MeshCollider> ();
				rr.gameObject.GetComponent<MeshCollider> ().convex = true;
				rr.gameObject.AddComponent<Rigidbody> ();
				rr.gameObject.GetComponent<Rigidbody>().AddExplosionForce (10, rr.transform.position, 10);
				Destroy (rr.gameObject, 3);
				
				
				
			}
		}
			// Disabling every MonoBehaviour in children, this one included, stops their Update
			// calls and fires their OnDisable.
			if (gameObject.GetComponentsInChildren<MonoBehaviour> ().Length > 0) {
				foreach (MonoBehaviour child in gameObject.GetComponentsInChildren<MonoBehaviour>()) {
					if (child != null) {
						child.enabled = false;
					}
				}
			}
			var rb = gameObject.GetComponentsInChildren<Rigidbody> ();
			foreach (Rigidbody r in rb) {
				r.velocity = Vector3.zero;
				r.angularVelocity = Vector3.zero;
				r.useGravity = false;
			}
		if (gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> () != null) {
			
			gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().Stop ();
			Destroy (gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ());
		}

		if (gameObject.GetComponent<CapsuleCollider> () != null) {
			gameObject.GetComponent<CapsuleCollider> ().enabled = false;
		}
		
		if (gameObject.GetComponent<deplace> () != null) {
			Destroy (gameObject.GetComponent<deplace> ());
		}
		
		if (gameObject.GetComponent<cible> () != null) {
			Destroy (gameObject.GetComponent<cible> ());
		}
			if (gameObject.GetComponent<MecaBot> () != null) {
				Destroy (gameObject.GetComponent<MecaBot> ());
			}
			if (gameObject.GetComponent<MecaMagnitude> () != null) {
				Destroy (gameObject.GetComponent<MecaMagnitude> ());
			}
			if (gameObject.GetComponent<CharacterController> () != null) {
				Destroy (gameObject.GetComponent<CharacterController> ());
			}


		if (basic != null) {
			if (basic.car != null) {
				Destroy (basic.car);
			}
			
			if (basic.fake_target != null) {
				Destroy (basic.fake_target.gameObject);
			}
		}

			// destroy_after 0 removes the object this frame, a positive value removes it after
			// that many seconds, and a negative value never does.
			if (destroy_after >= 0) {

				Destroy (gameObject, destroy_after);
			}

			
	
			
// A bot adds 250 to 499 to the score. A boss adds 2500 to 4999 more, sets youwin and raises
// manage.me.ilvl.
if (bot) {
		
		easy.me.score += Random.Range(250,500);
	
		
	
		if (boss) {
			easy.me.youwin = true;
				easy.me.score += Random.Range(2500,5000);	
		
				manage.me.ilvl++;
		
		
	}
}
		
	}
		}
	}
	public void after_hit()
	{
		invu = false;
	}
	void Update () 
{
		calcul_dps ();
		if (team == 0) {

			// iee keeps the previous selection so the change from true to false can be detected.
			// When this team-0 unit loses selection, its cible targets the newly selected object.
			bool iee = select;
			if (easy.me.iam == gameObject) {
			
				select = true;

			} else {
			
				select = false;
			}
			
						if (select == false && iee == true && cib != null) {
				Debug.Log ("Info have Deselect " + name);
							if (easy.me.iam != null) {
								
								cib.Target = easy.me.iam;
							}
						}


			}
			
	}
	
	[System.Serializable]
	public class dps_class
	{
public float timed;
		public float dmg;

	}
	public float Calcul_dmg(float dmg)
	{
		
		dmg = Mathf.Floor (dmg);
		dps_class dpss = new dps_class ();
		
		dpss.timed = Time.time;
		dpss.dmg = dmg;
		dps_list.Add (dpss);
		return dmg;
	}
	/// <summary>
	/// Sums logged damage no older than one second. With hits of 40 at 9.2 s and 30 at 10.2 s, at
	/// Time.time 10.4 only entries from 9.4 s on count, giving 30.
	/// </summary>
	public void calcul_dps()
	{
		int c = dps_list.Count;
		float data = 0;
		if (c == 0) {
			stat.dps = 0;
			return;
		}
		for (int i = 0;  i < dps_list.Count; i++) {
			if (dps_list [i].timed >= Time.time -1) {
				data += dps_list [i].dmg;
			}
		}
		stat.dps = Mathf.Floor(data);
	}
	public List<dps_class> dps_list = new List<dps_class> ();


}

/*
 * One usable skill. Start registers it in the root PlayerSkill's skill slot indexed by setup, and
 * fetches a gWeapon when shoot is set. Action spawns an effect, sets attack speed, fires the
 * weapon, hits targets close in front, adjusts mana and plays a sound.
 */
using UnityEngine;

public class Skill : MonoBehaviour {
	public Setup_Skill setup;
	public PlayerSkill pp;
	public info inf;
	public GameObject obj;
	public GameObject[] allobj;
	public bool set_parent;
	public bool atk;
	public bool shoot;
	public gWeapon Weapon;
	public Sonnore son;
	public Vector3 Add_Force;
	public int Mana;
	public float destroy_after = 5.0f;
	public float atk_facteur = 1.0f;
	// Use this for initialization
	void Start () {
		if (transform.root.gameObject.GetComponentInChildren<info> () != null) {
			inf= transform.root.gameObject.GetComponentInChildren<info>();
		}
		if (transform.root.gameObject.GetComponentInChildren<PlayerSkill> () != null) {
			pp = this.gameObject.transform.root.gameObject.GetComponentInChildren<PlayerSkill>();
			pp.skill[(int)setup] = this;
		}
		if (shoot && Weapon==null) {
			Weapon = this.gameObject.transform.root.gameObject.GetComponentInChildren<gWeapon>();
		}
	}
	public void Action(){
		Debug.Log ("Use Skill "+this.name);
		if (allobj.Length !=0) {
			// The random pick overwrites obj, so obj is used as the fallback only when allobj is
			// empty.
			obj = allobj.Rand();
		}
		if (obj != null) {
			GameObject oo = (GameObject)GameObject.Instantiate (obj, transform.position, transform.rotation);
			if (set_parent) {
				oo.transform.parent = this.transform;
			}
			Destroy (oo, destroy_after);
		}
		inf.stat.speed_atk = atk_facteur;
		if (shoot) {
			Weapon.oneshoot();
		}

		if (atk) {
			for (int i = 0; i<easy.me.all_info.Count; i++) {
				info getinfo =  easy.me.all_info[i];
				if(getinfo!=inf){
				if (   Vector3.Distance (this.transform.position ,getinfo.transform.position)<3.5f) {

					// SignedAngle compares the direction to the target with the facing around the
					// vertical axis. Under 70 degrees either way, within 3.5 units, means a
					// 140-degree cone gets hit.
					float angle = Vector3.SignedAngle (getinfo.transform.position - this.transform.position, this.transform.forward, Vector3.up);
					if (Mathf.Abs (angle) < 70)
						{
						getinfo.takedmg (inf);
						}
				}
					}
			}
		}

		inf.stat.mana = Mathf.Clamp (inf.stat.mana + Mana, 0, 100);
		Sonman.me.play_sound (son, this.transform.position);
	}
	// Update is called once per frame
	void Update () {
	
	}
}

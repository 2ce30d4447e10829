/*
 * Holds a Stat record that is saved with ES2 under the key stat.Unique: on Start it loads the
 * record, or writes the defaults when none exists. It then turns the stats into a fire interval, a
 * reload time and damage for one second of firing, and passes them to gWeapon and info components
 * if they are present. Upgrade raises the stats and saves them, and OnDestroy saves again.
 */
using UnityEngine;
using Random = UnityEngine.Random;



public class Loot : MonoBehaviour {
	

	public Stat stat = new Stat();
	
	public float Weapon_Dps;
	public float Weapon_Speed_shoot;
	public float Weapon_Speed_Reload;
	
	[Space(10)]
	public RuntimeAnimatorController Run_Meca;

	[HideInInspector]
	public Stat old = new Stat();
	// Use this for initialization
	void Start () {
		old = stat;
		Load ();
	}
	public void Calcul_Weapon_Dmg(){
	
		Weapon_Dps = 0;
		
		float time = 0;
		int magasine = stat.mana;

		// With speed_atk 60 the interval is 0.1+0.4 = 0.5 seconds; any speed_atk above 100 is
		// clamped to the 0.1 floor.
		Weapon_Speed_shoot = 0.1f + (100 - stat.speed_atk) / 100f;
		

		Weapon_Speed_Reload = 1 + (100 - stat.speed_move) / 100f;

		Weapon_Speed_shoot = Mathf.Clamp (Weapon_Speed_shoot, 0.1f, 100);
		Weapon_Speed_Reload = Mathf.Clamp (Weapon_Speed_Reload, 1f, 100);
		int critique_cou = 0;
		// This simulates shots until one second has passed. With an interval of 0.5 and no crits,
		// two shots fill the second, so Weapon_Dps = 2 × atk. Reload time is added only when the
		// magazine count reaches exactly zero.
		for (int i = 0; i < 100; i++) {
			
			float atk = stat.atk;
			
			if (stat.critique > Random.Range (0, 100)) {
				atk *= 1f + (stat.critique_factor / 100f);
				critique_cou++;
			}
			
			Weapon_Dps += atk;
			time += Weapon_Speed_shoot;
			magasine--;
			if (magasine == 0)
				time += Weapon_Speed_Reload;
			
			if (time >= 1) {
				break;
			}
		}
		
		Debug.Log ("critique_count" + critique_cou);
		if (gameObject.GetComponent<gWeapon>() !=null){
		gWeapon ww = gameObject.GetComponent<gWeapon> ();
			ww.atk= (int)stat.atk;
			ww.fireRate = Weapon_Speed_shoot;
			ww.timeRecharge= Weapon_Speed_Reload;
			ww.munition = stat.mana;
			ww.munition_max = stat.mana;
		
	}
	}
	public void Load(){
		Debug.Log ("Load STAT ");
		old = stat;
		if (ES2.Exists(stat.Unique)) {
			// The name, icon and key set in the inspector override the saved values, so renaming
			// an item does not need a new save.
			stat = ES2.Load<Stat>(stat.Unique); stat.rname= old.rname ;stat.icon= old.icon ;stat.Unique= old.Unique ;
			Calcul_Weapon_Dmg ();
		} else {
			Save ();
			Calcul_Weapon_Dmg ();
		}
		if (gameObject.GetComponent<info>() !=null){
			gameObject.GetComponent<info> ().stat= stat;
			gameObject.GetComponent<info> ().setup ();
		}	
	}
	
	public void OnDestroy(){
		Save ();
	}
	
	
	public void Upgrade(){
		Debug.Log ("UPGRADE"+old.atk);
		stat.level++;
		stat.atk += old.atk; 
		stat.critique++;
		stat.critique_factor += 5 ;
		stat.rare= stat.rare+1;
		Save ();
	}	
	
	
	public void Save(){
		Debug.Log ("Save STAT ");
		ES2.Save (stat, stat.Unique);
	}
	
	
	// Update is called once per frame
	void Update () {
	}
}

/*
 * Runs a timed ball match. Start sorts every Basic_anim into two team lists by team number, takes
 * the spawn points tagged Respawn and Finish, and resets positions. It then starts a target
 * shuffle every 1.5 seconds and a bot decision every 0.5 seconds, and calls easy.me.Finish after
 * 45 seconds. controler is the player currently acting on the ball, and pp is the human-driven
 * player. Update reads the pass and shoot buttons; pass or shoot launches the ball and clears
 * controler. but records a goal and restarts positions through resest, and most actions return
 * early once easy.me.isfinish is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class sport : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it is usable from other scripts' Start onward.
	/// </summary>
	public static sport me { get; private set; }
	void Awake () {
		me = this;
	}
	
	public GameObject Select;
	public GameObject SelectBall;

	[System.Serializable]
	public class Team{
		
		public Text txt_score;
		public List<Basic_anim> basic;
		public GameObject[] pos;
		public Transform goal;
		public List<GameObject> obj;
		public int score;
		public Collider zone_atk;
		public Collider zone_def;
	}

	public List<Team> equip;
	public Ballon ball;
	public Basic_anim controler;
	public int atk_team;
	public Basic_anim pp;
	public AudioSource son_shoot;
	public AudioSource son_but;
	public GameObject But_info;
	public Text txt_score;
	/// <summary>
	/// Set while resest runs, so a second reset during the 1.5-second freeze is ignored.
	/// </summary>
	public bool Securiter;
	// Use this for initialization
	IEnumerator Start () {
		Basic_anim[] all_base = GameObject.FindObjectsOfType<Basic_anim> ();

		foreach (Basic_anim a in all_base) {
			a.Target = ball.gameObject;
			if (a.bot == false) {
				// If several non-bots exist, the last one found becomes pp.
				pp = a;
			}
			if (a.team == 0) {
				equip [0].obj.Add (a.gameObject);
				equip[0].basic.Add (a);
			}
			if (a.team == 1) {
				equip [1].obj.Add (a.gameObject);
				equip[1].basic.Add (a);
			}
		}

		// The spawn arrays are indexed in parallel with the obj and basic lists. Both loops below
		// use equip[0].pos.Length for both teams, so each team needs at least that many players
		// and team 1 at least that many spawn points.
		equip[0].pos = GameObject.FindGameObjectsWithTag ("Respawn");
		equip[1].pos = GameObject.FindGameObjectsWithTag ("Finish");

		StartCoroutine ("resest");
		InvokeRepeating ("check", 3, 1.5f);
		InvokeRepeating ("bot", 3, 0.5f);
		yield return new WaitForSeconds (45);
		easy.me.Finish ();

	}
	public void check(){
		if (easy.me.isfinish == true) {
			return;
		}


		for (int n=0; n <  equip[0].pos.Length; n++) {
            // Every 1.5 seconds, each player gets a random spawn point of the other side as its
            // Target.
            equip[0].basic [n].Target = equip [1].pos [Random.Range (0, equip [1].pos.Length)];
			equip[1].basic[n].Target = equip[0].pos [Random.Range (0, equip[0].pos.Length)];
		}
	}
	public void end(){
		
	}
	public void bot(){
		if (easy.me.isfinish == true) {
			return;
		}
		if (controler == null) {
			return;
		}

		// Only a team 1 player acts here. A roll in 0..99 below 25 shoots, 26 to 49 passes, and
		// anything else, including exactly 25, keeps the ball.
		if (controler.team == 1) {
			float n = Random.Range (0, 100);
			if (n<25) {
				shoot ();
			} else if (n>25 && n<50) {
				pass ();
			}
		}
	}
	public IEnumerator resest(){
		if (easy.me.isfinish == true) {
			yield break;
		}

		if (Securiter == true) {
			yield break;
		}

		Securiter = true;


		// Players are teleported to their spawns and frozen, and the ball is restarted. After 1.5
		// seconds movement is restored.
		for (int n=0; n < equip[0].pos.Length; n++) {
			equip [0].obj [n].transform.position = equip [0].pos [n].transform.position;
			equip [0].obj [n].transform.rotation = equip [0].pos [n].transform.rotation;
			equip [0].basic [n].Target_move = equip [0].pos [n];

			equip [1].obj [n].transform.position = equip [1].pos [n].transform.position;
			equip [1].obj [n].transform.rotation = equip [1].pos [n].transform.rotation;
			equip [1].basic [n].Target_move = equip [1].pos [n];
			equip [0].basic [n].can_move = false;
			equip [1].basic [n].can_move = false;
		}
		ball.restart ();
		yield return new WaitForSeconds (1.5f);

		for (int n=0; n < equip[0].pos.Length; n++) {
			equip [0].basic [n].can_move = true;
			equip [1].basic [n].can_move = true;
		}
		Securiter = false;
	
	}
	public void Change(){
		if (easy.me.isfinish == true) {
			return;
		}

		Debug.Log ("FOUND CHANGE");
		// Turns every team 0 player into a bot, then gives control back to pp if pp is on team 0.
		foreach (Basic_anim a in equip[0].basic) {
			a.bot = true;
		}
		if (pp.team == 0) {
			pp.bot = false;
		}
	}
	public IEnumerator after_shoot(Collider other){
		yield return new WaitForSeconds (0.25f);
		// Re-enables the collider that pass or shoot disabled, 0.25 seconds later.
		other.enabled = true;
	}

	public void but(string n){

		// "Team1" scores for equip 0, and any other string scores for equip 1.
		if (n == "Team1") {
			equip [0].score++;
		} else {
			equip [1].score++;
		
		}

		son_but.Play();
		StartCoroutine ("resest");

	}
	public void pass(){
		if (easy.me.isfinish == true) {
			return;
		}

		son_shoot.Play ();
		Debug.Log ("pass");
		var all  = equip[controler.team].obj;
		// Leaves out the passer, so the nearest remaining teammate becomes the pass target.
		all = all.Where (EnemyChar => EnemyChar != controler.gameObject).ToList ();

		GameObject gg = Helpme.proche (all, controler.gameObject.transform.position);
		Debug.Log (gg.name+"PASSSSSS"+controler.gameObject.name);
		Vector3 lookPos =gg.transform.position - controler.transform.position;
		// Flattened so the passer only turns around the vertical axis.
		lookPos.y = 0;
		var rotation = Quaternion.LookRotation(lookPos);
		controler.transform.rotation=rotation;
		// A pass leaves at 1.5 times the forward vector, while a shot leaves at 3.
		ball.velo = controler.transform.forward * 1.5f;
		ball.Pass ();
		controler.GetComponent<SphereCollider> ().enabled = false;
		StartCoroutine ("after_shoot", controler.GetComponent<SphereCollider> ());
		ball.follow = null;
		controler = null;

	}
	public void shoot(){
		if (easy.me.isfinish == true) {
			return;
		}

		Debug.Log ("shoot");
		son_shoot.Play ();
		Transform gg;
		// A team 1 player aims at equip[1].goal; every other player aims at equip[0].goal.
		if (controler.team == 1) {
			gg = equip [1].goal;
		} else {
			gg = equip [0].goal;
		}
		controler.lookme (gg.gameObject);
		ball.velo = controler.transform.forward * 3;

		ball.Shoot ();
		controler.GetComponent<SphereCollider> ().enabled = false;
		StartCoroutine ("after_shoot", controler.GetComponent<SphereCollider> ());
		ball.follow = null;
		controler = null;

	}
	/// <summary>
	/// Moves human control to the team 0 player nearest the ball.
	/// </summary>
	public void change_player(){
		GameObject ff = Helpme.proche (equip [0].obj, ball.transform.position);
		pp = ff.GetComponent<Basic_anim> ();
	}
	void Update () {
		equip [0].txt_score.text = equip [0].score.ToString ();
		equip[1].txt_score.text = equip [1].score.ToString ();
		Select.transform.position = pp.transform.position;
		SelectBall.transform.position = ball.transform.position;
		if (controler != null) {
			if (ETCInput.GetButton ("pass")) {
				// When a player other than pp is acting on the ball, either button switches pp
				// instead.
				if (controler == pp) {
					pass ();
				} else {
					change_player ();
				}
			}

			if (ETCInput.GetButton ("shoot")) {
				if (controler == pp) {
					shoot ();
				} else {
					change_player ();
				}
			}
		}

		// When another player acts on the ball and pp is on team 0, team 0 is made bots and pp
		// keeps control.
		if (controler != pp && controler != null) {
			Debug.Log ("FOUND CHANGE");
			if (pp.team == 0) {
				Change ();
			}

		}
		if(pp != null){
			// Forces pp back to player control every frame, overriding any bot flag set elsewhere.
			pp.bot = false;
		}
	}
}

/*
 * Moves a wandering character between objects tagged Respawn, using a NavMeshAgent it adds itself,
 * while an Animator parameter follows its measured speed. ordre and action send it to a
 * Bonus-tagged object and set order, which stops the five-second Run wandering. hitme records its
 * iam in manage.me and places a copy of it, without this component, at easy.me.objend.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.AI;

public class Patient : MonoBehaviour {
	public int iam;
	public bool dead;
	[HideInInspector]
	public int type = 0;
	[HideInInspector]
	public NavMeshAgent nav;
	public GameObject[] Spawnpos;
	public RuntimeAnimatorController run;
	public GameObject pub;
	public string info;
	private Animator meca;
	private Vector3 calcul_velocity ;
	private Vector3 last_pos ;
	private float Magnitude ;
	public string consol ;
	


	public string[] ran = new string[] {"happy","hungry","hanted","stress","danger","critical","low","heart attack","psy noob","old teacher","Police","Full","Brain","Look cool","Check","Amazing","Wonderfull","revolted","wanted","skilled","Super","Tox","Armed","Serious" };
	public int atk;
	public GameObject[] bonus1;
	public bool wait;
	public bool order;
	public bool onetime;
	
	public IEnumerator Start()
	{
		yield return new WaitForEndOfFrame ();
		UnityEngine.AI.NavMeshHit closestHit;
		// Moves the object to the nearest NavMesh point within 500 units (area mask 1) before the
		// agent is added.
		if (UnityEngine.AI.NavMesh.SamplePosition(transform.position, out closestHit, 500, 1))
		{
			transform.position = closestHit.position;
		}
		
		
		var rndi = Random.Range (0, ran.Length);
		
		info = ran [rndi];
		
		Spawnpos = GameObject.FindGameObjectsWithTag ("Respawn");
		meca = gameObject.GetComponent<Animator> ();
		nav = gameObject.AddComponent<UnityEngine.AI.NavMeshAgent> ();
			
		meca.runtimeAnimatorController = run;
		nav.speed = Random.Range (1.5f, 4f);
		InvokeRepeating ("Run", 5,5);
		if (iam !=-1) {
			InvokeRepeating ("heal", 60,60);
			InvokeRepeating ("heal",7,7);
			// Integer Random.Range(0, 4) gives 0 to 3, which is fired as the animation trigger of
			// the same name.
			type = Random.Range (0, 4);
			meca.SetTrigger (type.ToString ());
		}
	}
	
	public void heal()
	{
	}
	
	
	public void Run()
	{
		if (!order && dead==false) {
			
			
			nav.SetDestination (Spawnpos [Random.Range (0, Spawnpos.Length)].transform.position);
		}
		
	}
	public void ordre(int doo)
	{
		bonus1 = GameObject.FindGameObjectsWithTag ("Bonus" + doo);
			// With doo 2, objects tagged Bonus2 are gathered and Helpme.proche chooses the one to
			// walk to.
			action (Helpme.proche (bonus1.ToList (), transform.position));
		
	}
	public void action(GameObject ici) 
	{
		 
		wait = true;
		nav.SetDestination(ici.transform.position);
		order = true; 
	}
	
	public void hitme()
	{
		
		
		manage.me.inperso = iam;
		nav.speed = Random.Range (3f, 4f);
		if (easy.me.car != null) {
			Destroy (easy.me.car);
		}
		easy.me.car = (GameObject)Instantiate (gameObject, easy.me.objend.transform.position, easy.me.objend.transform.rotation);
		// DestroyImmediate removes the copy's Patient before its Start can run, so the copy
		// neither adds an agent nor wanders.
		DestroyImmediate (easy.me.car.GetComponent<Patient> ());
		easy.me.car.tag = "Untagged";
		foreach (Transform go in easy.me.car.transform) {
			// Only direct children are moved to layer 5; deeper descendants keep their layers.
			go.gameObject.layer = 5;
		}
		
	}
	public bool buse ;
	/// <summary>
	/// wait clears after 7 seconds and onetime is set after 21.
	/// </summary>
	public IEnumerator after()
	{
		yield return new WaitForSeconds (7);
		
		wait = false;
		yield return new WaitForSeconds (7);
		
		yield return new WaitForSeconds (7);
		
		
		onetime = true;
		
	}
	
	
	
	public Vector3 bpos;
	
	void Update () 
	{
		if (dead) {
			if (easy.me.iam == gameObject) {
				easy.me.boss.SetActive (false);
			}
			return;
		}
		// While this character is the selected one, easy.me.boss shows only when no order is
		// active.
		if (easy.me.iam == gameObject) {
			if (order) {
				
				easy.me.boss.SetActive (false);
			} else
				easy.me.boss.SetActive (true);
		}
		
		calcul_velocity = (transform.position - last_pos) / Time.deltaTime;
		Magnitude = calcul_velocity.magnitude;
		last_pos = transform.position;
		if (meca != null) {
			meca.SetFloat ("magnitude", Mathf.Lerp (meca.GetFloat ("magnitude"), Magnitude, Time.deltaTime * 50));
		}

	}

	public void Used()
	{
	}

public void animend()
	{
		nav.enabled = true;
		transform.position = bpos;
		Run ();
		Debug.Log (" ENd ");
	}
void OnTriggerStay(Collider other) {
	}
	
}

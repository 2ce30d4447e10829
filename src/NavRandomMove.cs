using UnityEngine;
using UnityEngine.AI;

public class NavRandomMove : MonoBehaviour {
	public NavMeshAgent nav;
	public GameObject[] pos;
	// Use this for initialization
	void Start () {
		nav = this.gameObject.GetComponent<NavMeshAgent>();
		pos = GameObject.FindGameObjectsWithTag ("Respawn");
		Rand ();
	}
	public void Rand(){
		Debug.Log ("ACTION NAV MESH");
		// Needs at least one object tagged Respawn.
		nav.SetDestination (pos.Rand().transform.position);
		// Integer Range: waits 3 to 6 seconds.
		Invoke ("Rand",Random.Range(3,7));
	}
	// Update is called once per frame
	void Update () {
	
	}
}

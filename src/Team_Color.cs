using UnityEngine;

public class Team_Color : MonoBehaviour {
	public info inf;
	// Use this for initialization
	void Start () {
		inf = transform.root.GetComponentInChildren<info> ();
		// The marker tints itself from easy.me.team, using the owner's team number as index.
		gameObject.GetComponentInChildren<SpriteRenderer> ().color = easy.me.team [inf.team].color;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

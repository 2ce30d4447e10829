using UnityEngine;

public class LinkObj : MonoBehaviour {
	public GameObject obj;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Mirrors the active state of obj each frame; once inactive, this stops running and won't
		// turn back on by itself.
		this.gameObject.SetActive (obj.activeSelf);
	}
}

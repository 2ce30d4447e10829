using UnityEngine;

public class StartInvo : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Waits 0.1 s so scene objects have finished Awake and Start before TryOpen runs.
		Invoke ("after", .1f);
	}
	public void after(){
		invo.me.TryOpen ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

using UnityEngine;

public class messca : MonoBehaviour {
	public Animator meca;
	public int max = 3;
	// Use this for initialization
	void Start () {
		meca = this.gameObject.GetComponent<Animator> ();
		Invoke ("Inv", Random.Range (1.5f,3.5f));
	}
	public void Inv(){
			if (this.gameObject.activeSelf) {
					// States must be named "0" to "max-1" on Base Layer; the integer Range
					// excludes max.
					meca.CrossFade ("Base Layer." + Random.Range (0, max).ToString (), 0.25f);
			}
			// Reschedules every 1.5 to 3.5 seconds, even while inactive.
			Invoke ("Inv", Random.Range (1.5f,3.5f));
	}
	// Update is called once per frame
	void Update () {
	
	}
}

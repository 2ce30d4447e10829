using UnityEngine;

public class sfx : MonoBehaviour {
	public GameObject obj;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Meant as an animation event; the spawned effect lives 3 seconds.
	/// </summary>
	public void sf(){
		GameObject oo =(GameObject) GameObject.Instantiate (obj,transform.position,Quaternion.identity);
		Destroy (oo, 3f);
	}
}

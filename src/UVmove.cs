using UnityEngine;

public class UVmove : MonoBehaviour {
	public Renderer r;
	public float x ;
	public float speed;
	// Use this for initialization
	void Start () {
		r = this.GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Scrolls the texture vertically; material makes a per-renderer copy.
		x += Time.deltaTime * speed;
		r.material.mainTextureOffset = new Vector2(0,x);
	}
}

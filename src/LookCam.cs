using UnityEngine;

public class LookCam : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns this object's forward axis toward the main camera.
		this.transform.LookAt (Camera.main.transform.position);
	}
}

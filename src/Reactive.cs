using UnityEngine;
using System.Collections;

public class Reactive : MonoBehaviour
{
	public float reac = 1.5f;
	// Use this for initialization
	IEnumerator Start () {
		// Hides the object for reac seconds; its coroutines stop while it is inactive, so an Invoke
		// brings it back.
		gameObject.SetActive (false);
		Invoke ("show", reac);
		yield break;

	}
	void show () {
		gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;
using System.Collections;

public class Reactive : MonoBehaviour
{
	public float reac = 1.5f;
	// Use this for initialization
	IEnumerator Start () {
		// Hides the object for reac seconds; the coroutine keeps running, so it reappears on its
		// own.
		gameObject.SetActive (false);
		yield return  new WaitForSeconds (reac);
		gameObject.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

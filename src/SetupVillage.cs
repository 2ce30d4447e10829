using UnityEngine;

/// <summary>
/// Runs in the editor too; ticking ready renames every GameController tagged object to its index
/// once.
/// </summary>
[ExecuteInEditMode]
public class SetupVillage : MonoBehaviour {
	public bool ready;
	public GameObject[] oo;
	public GameObject bt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (ready) {
			ready=false;
			oo = GameObject.FindGameObjectsWithTag("GameController");
			for(int j=0;j<oo.Length;j++){
				oo[j].name = j.ToString();
					}
		}
	}
}

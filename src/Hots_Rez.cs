using UnityEngine;
/// <summary>
/// Parallel arrays: index i in amount, grow and max belongs to unit[i]; ten slots each.
/// </summary>
[System.Serializable]
public class Rez {
public rez[] unit = new rez[10];
public float[] amount = new float[10];
public float[] grow = new float[10];
public float[] max = new float[10];
}

public class test_rez : MonoBehaviour {
	// Use this for initialization
	public Rez re = new Rez();
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

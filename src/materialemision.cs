using UnityEngine;

public class materialemision : MonoBehaviour {
    public Material mat;
	// Use this for initialization
	void Start () {
        // .material gives this renderer its own instance, so the glow changes only this object.
        mat = gameObject.GetComponent<MeshRenderer>().material;
	}
	
	// Update is called once per frame
	void Update () {
	    //Ping Pong the value between the minimum and maximum values
        float lerp = Mathf.PingPong(Time.time, 1);
        //Change the Color value of the GameObject's material - using the HDR Color
        Color EmissionVal = Color.yellow;
        // PingPong(Time.time, 1) rises from 0 to 1 and falls back each second.
        Color finalColor = EmissionVal * Mathf.LinearToGammaSpace(lerp);
        mat.SetColor("_EmissionColor", finalColor);
	}
}

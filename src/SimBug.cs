using UnityEngine;
using UnityEngine.UI;
public class SimBug : MonoBehaviour {

	public Image img;
	public Sprite[]spr;
	// Use this for initialization
	void Start () {
		img = this.gameObject.GetComponent<Image>();
		InvokeRepeating ("Rep", 0.1f,0.1f);
	}
	public void Rep(){
		// Polls every 0.1 s; Select_type must be a valid index into spr.
		img.sprite = spr[ SimCraft.me.Select_type];
	}
	// Update is called once per frame
	void Update () {
	
	}
}

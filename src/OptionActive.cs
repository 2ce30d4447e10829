/*
 * Turns off components whenever the object is enabled, based on the quality option in manage.me.
 * With des_light set, child lights go off below Hight; at Low, every component in low is disabled.
 */
using UnityEngine;

public class OptionActive : MonoBehaviour {
	public bool des_light;
	public MonoBehaviour[] low;
	public MonoBehaviour[] medium;
	public MonoBehaviour[] hight;

	void Awake(){

	}
	void OnEnable () {
		if (des_light) {
			Light[] all_li = this.gameObject.GetComponentsInChildren<Light> (); 
			
			if (manage.me.opt_quality != Option_Quality.Hight) {
				for( int i=0;i<all_li.Length;i++){
					all_li[i].enabled = false;
				}

			}
		}
		if(manage.me.opt_quality == Option_Quality.Low){
			for( int i=0;i<low.Length;i++){
				low[i].enabled = false;
			}
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}

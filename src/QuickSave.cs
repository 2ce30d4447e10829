/*
 * Keeps one saved flag per child Button and stores the list with ES2 under SaveName; flags match
 * buttons by their order. Unless Loading is already set, Start puts a true for each button,
 * replaces the list with the stored one, then sets each button's interactable state and its BuyBt
 * from it. OnDisable writes back false for each button whose BuyBt max is 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuickSave : MonoBehaviour {

	public string SaveName;
	UnityEngine.UI.Button[] all;
	public bool Loading;
		public List<bool> save = new List<bool>();
		// Use this for initialization
		void Start () {
				if (!Loading) {
						all = this.gameObject.GetComponentsInChildren<UnityEngine.UI.Button> ();
						foreach (UnityEngine.UI.Button b in all) {
								save.Add (true);
				}
						Load ();
						int st = 0;
						foreach (UnityEngine.UI.Button b in all) {
								b.interactable = save [st];
								b.GetComponent<BuyBt> ().enabled = save [st];
								st++;
				}
				}
		}
		public void OnDisable (){
		Save ();
		}
	public void Load(){
		if (ES2.Exists (SaveName)) {
						save = ES2.LoadList<bool> (SaveName);
				}
		Loading = true;             // Load the previousy stored variable
				}
		public void Save(){
				int st = 0;
				foreach (UnityEngine.UI.Button b in all) {
						if (b.GetComponent<BuyBt> ().max == 0) {
								save [st] = false;
						} else {
								save [st] = true;
						}
						st++;
		}
		
		
		
		
				ES2.Save (save, SaveName);
		}
	// Update is called once per frame
	void Update () {
	
	}
}

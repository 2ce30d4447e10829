/*
 * Places the selected prefab where the mouse ray hits the placement layer, paying 25 from the
 * shared manage.me money, and shows a disabled preview of that selection under a canvas parent.
 * Canvas_Build advances the selection index and rebuilds the preview, and PlaceObject builds from
 * the same index, so the placed object matches the last preview. A click within mini_distance of a
 * "Player"-tagged object selects it, and building needs at least that distance. The four global
 * event handlers are attached only while the component is enabled, and their bodies are empty.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;

public class Builder : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; if several Builders exist, the one that wakes last is kept.
	/// </summary>
	public static Builder me {get; private set;}
	void Awake () {
		me = this;
	}
	public void OnEnable()
	{
		Global_event.onatk += onatk;
		Global_event.ondef += ondef;
		Global_event.onboost += onboost;
		Global_event.onbot += onbot;
	}
	void OnDisable ()
	{
		// Removing a handler that is not attached leaves a C# delegate unchanged, so detaching
		// again in OnDestroy is harmless.
		Global_event.onatk -= onatk;
		Global_event.ondef -= ondef;
		Global_event.onboost -= onboost;
		Global_event.onbot -= onbot;
	}
	
	void OnDestroy ()
	{
		Global_event.onatk -= onatk;
		Global_event.ondef -= ondef;
		Global_event.onboost -= onboost;
		Global_event.onbot -= onbot;
	}
	public void  onatk(int i){
	}
	public void  ondef(int i){
	}
	public void  onboost(int i){
	}
	public void  onbot(int i){
	}


	public int selec;
	public GameObject[] Selection;
	public GameObject obj_fx_create;
	public LayerMask layer;
	public LayerMask layer_Tower;
	public GameObject presentation;
	public AudioSource badclick;
	[System.Serializable]
	public class Team{
		public int money;
	    public int score;
		public int unit_count;
		public GameObject atk_pos;
		public Transform goal;
		public LayerMask layer;
		public Text txt_score;
		public Text txt_money;
		public List<GameObject> all;
		public List<GameObject> unit;
		public List<Basic_anim> basic;
		public GameObject[] pos;
	}
	public List<Team> team;
	public GameObject[] spell;
	// Use this for initialization
	void Start () {
		// Overwrites the shared resources at scene start.
		manage.me.money = 100;
		manage.me.wood = 50;
	}
	public void up(){
		manage.me.money++;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public float mini_distance;

	public Transform canvas_parent;

	public Vector3 canvas_scale = Vector3.one;
	public void Canvas_Build(){
		// The index advances before the preview is built, so the first call from 0 shows
		// Selection[1]; with 3 entries it runs 1, 2, 0, and so on. An empty Selection throws
		// DivideByZeroException.
		selec = (selec+1)% Selection.Length; 
		if (presentation != null) {
			Destroy (presentation);
		}
		manage.me.incar = selec;
		presentation = Instantiate(Selection [selec], canvas_parent.transform.position, canvas_parent.transform.rotation) as GameObject;
		presentation.transform.SetParent (canvas_parent.transform);

		presentation.transform.localScale = canvas_scale;
		// Disables every script on the preview copy, so it only displays and runs no gameplay
		// logic.
		foreach (var behaviour in presentation.GetComponentsInChildren<MonoBehaviour>()) {
			behaviour.enabled = false;
		}
	}
	public void PlaceObject()
	{
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Clicks that land on UI are ignored, so a button press does not also place an object.
		if (EventSystem.current.IsPointerOverGameObject())
		{
			Debug.Log("Clicked on the UI");
			return; 
		}
			RaycastHit hit;
		
			if (Physics.Raycast(ray, out hit, Mathf.Infinity,layer)) {
			
				Vector3 gg = hit.point;
				Debug.Log(gg.y.ToString());
				// Starts at 100, so with no Player-tagged objects the distance test passes
				// whenever mini_distance is at most 100.
				float distance = 100;
				if (GameObject.FindGameObjectsWithTag ("Player").Length != 0) {
					var all  = GameObject.FindGameObjectsWithTag ("Player").ToList();
					GameObject gg2 = Helpme.proche (all, hit.point);
					if(gg2 != null){
						distance = Vector3.Distance (gg2.transform.position, hit.point);
						if(distance <= mini_distance){
							easy.me.player = gg2;
						}
					}
				}
				// For example, with mini_distance 3 and the nearest player 2 away, that player is
				// selected and nothing is built; hits lower than 1.9 never build.
				if ( gg.y >= 1.9f && distance >= mini_distance){
					
					
					// The cost is deducted before the object is spawned; with money 30, one build
					// leaves 5 and a second click does nothing.
					if(manage.me.money >= 25) {manage.me.money-=25;
					
						GameObject jj = Instantiate (Selection [selec], gg, Quaternion.identity) as GameObject;
						// Hands the selection index to the new object, and the message is dropped
						// if no Set_iam receiver exists.
						jj.SendMessage("Set_iam",selec,SendMessageOptions.DontRequireReceiver);
					
						GameObject jj2 = Instantiate(obj_fx_create ,gg , Quaternion.identity) as GameObject;
						Destroy (jj2, 5);
					}
				}
			}
		
	}
}

/*
 * Runs a UI buy button on pointer down, charging resources from manage.me only when that press
 * registered a purchase. Update refills the button image over FinishTime seconds after each press.
 * The button is interactable only once the fill is complete and Check_money allows it.
 * OnPointerDown fires the linked UI, animation, upgrade and broadcast side effects, then invokes
 * onClick and the extra UnityEvent, which can set ihave_buy through Build or grow_stat. It then
 * charges the cost and counts down max. When max reaches zero, both the button and this component
 * are disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class BuyBt : MonoBehaviour ,IPointerDownHandler,IPointerUpHandler{
	private Image img;
	private Button bt;

	/// <summary>
	/// -1 means no linked panel; otherwise the panel index shown after all are masked.
	/// </summary>
	public int Link_Ui = -1;

	/// <summary>
	/// Purchases left; starting at -1, the decrement never reaches zero, so the button stays
	/// usable.
	/// </summary>
	public int max = -1;

	[Header("Player")]
	private int insprite;
	public Sprite[] spr;
	public PSelect pselect;


	public GameObject obj;
	public bool destroy_pos;
	public GameObject obj_active;
	public Tagg tt;

	public string Cross_Animation;

	public int money;
	public int stone;
	public int wood;
	public int food;
	public UnityEngine.Events.UnityEvent action;

	[Header("Stat")]
	public int boost = 1;
	public bool ready;
	public float next_time = 0.5f;
	public string broadcast_to_player;

	public Take_Stat take_info;
	public Show_Stat show_info;


	public bool Upgrade;

	public Sonnore son_buy = Sonnore.buy;
	public Sonnore son_buy_not = Sonnore.buynot;
	[System.Serializable]
	public class Bonus
	{
		public int perso_atk;
		public int perso_def;
		public int perso_speed;
		public int perso_nitro;
		public int perso_level;
		public int perso_best;

		public int car_atk;
		public int car_def;
		public int car_speed;
		public int car_nitro;
		public int car_level;
		public int car_best;
	}
	public Bonus bonus;



	private bool ihave_buy;

	public float FinishTime = 1;
	public Vector2 min_max_value;

	// Use this for initialization
	void Start () {
		bt = gameObject.GetComponent<Button> ();
		img = gameObject.GetComponent<Image> ();
	}
	public void  OnEnable(){
	}
	public void grow_stat(){
		Debug.Log ("Grow STAT");
		// Sets the shared Stat.modif to boost before the Get_Stat call with mode 1; ihave_buy then
		// marks this press as a purchase.
		Stat.modif = boost;
		Stat.Get_Stat (show_info,take_info, 1,null);
		ihave_buy = true;
	}
	public void OnPointerUp (PointerEventData eventData){

	}
	public float t;
	private float ElapsedTime;
	public void Build(){

		if (obj != null || pselect != 0) {
			
			GameObject Obj_tobuy = null;
			if (obj == null)
				return;
			else
				Obj_tobuy = obj;

			string gg = System.Enum.GetName (typeof (Tagg) , tt);
			GameObject[] GG ;
			// A tag value of 0 means no spawn tag, so nothing is bought.
			if((int) tt != 0){

				GG  = GameObject.FindGameObjectsWithTag (gg) ;
				if(GG.Length != 0){
					// A random object carrying the tag gives the spawn position and rotation, and
					// destroy_pos consumes that object.
					GameObject jj = MyExtentionMethod.Rand ( GG);
					Vector3 pos = jj.transform.position;
					Instantiate(Obj_tobuy,pos ,jj.transform.rotation);
					ihave_buy = true;
					if(destroy_pos){
						Destroy(jj);
					}
				}
				
				}

			
		}





		}

	public Sonnore son_sucess = Sonnore.ok;
	public void OnPointerDown (PointerEventData eventData){
		
			Debug.Log("OnPointerDown");
		// Presses on a non-interactable button only play the refusal sound.
		if(bt.interactable){
			ready = true;
			if(Link_Ui != -1){
				LinkUi.me.mask_all ();
				LinkUi.me.mask_active (Link_Ui);
			}
			if (obj_active != null) {
				obj_active.SetActive (true);
			}
			
			if((int) take_info != 0){
				grow_stat();
						}
			if(Upgrade == true){
				
				manage.me.Selected_Loot.Upgrade();

			}if(Cross_Animation != string.Empty){
				easy.me.scriptplayer.meca.Play (Cross_Animation,0);
			}

			// These run after the side effects and before charging, so a Build they call can still
			// mark this press as bought.
			bt.onClick.Invoke();
			action.Invoke ();

			// Resources are charged only when this press set ihave_buy, through grow_stat or a Build
			// wired to onClick or action. Food is never charged.
			if (ihave_buy == true) {
				manage.me.money -= money;
				manage.me.stone -= stone;
				manage.me.wood -= wood;
				Sonman.me.play_sound(son_buy,new Vector3());
				max--;
			} else {
				Sonman.me.play_sound(son_buy_not,new Vector3());
			}

			// Cycles the sprite on each accepted press; with 2 sprites the image alternates.
			if (spr.Length != 0) {
				insprite = (insprite + 1) % spr.Length;
				img.sprite = spr [insprite];
			}


			// Restarts the fill in Update from empty, which locks the button for FinishTime
			// seconds.
			ElapsedTime = 0;


			if (broadcast_to_player != string.Empty) {
				if(easy.me.player != null ){
				easy.me.player.BroadcastMessage (broadcast_to_player, SendMessageOptions.DontRequireReceiver);
				}
			}
		} else {
			Sonman.me.play_sound(son_buy_not,new Vector3());
		}
		// Cleared after every press, so a purchase never carries over to the next press.
		ihave_buy = false;
		if (max == 0) {
			
			bt.interactable = false;
			enabled = false;
		}

	}
	public bool Check_money(){
		bool go = true;
		// Any one short resource blocks the button; food is not checked.
		if(manage.me.money < money || manage.me.wood < wood || manage.me.stone < stone){
			go = false;
		}

		if (Upgrade == false) {
			// For non-upgrades, a nonzero min_max_value.y caps the current stat: y 5 with a stat
			// of 6 blocks the button.
			if (min_max_value.y != 0 && ((int)take_info != 0)) {
				object rr = Stat.Get_Stat (show_info, take_info, 0,null);
				int result = System.Convert.ToInt16 (rr);

				if (min_max_value.y < result) {
					go = false;
				}
			}
		}
		if (Upgrade == true) {
			if((int)take_info != 0){
				// Upgrades are blocked once the stat read exceeds 4.
				if( 4 < (int)Stat.Get_Stat(show_info,take_info,0,null)){
					go = false;	
				}
			}
		}

		return go;
	}
	public void setup(){
		
	}
	void Update () {
		bool ok = false;
		ElapsedTime += Time.deltaTime;
		
		// MoveTowards from 0 by ElapsedTime/FinishTime clamps at 1; with FinishTime 1, the fill is
		// 0.4 after 0.4 seconds, so the exact comparison below is reached.
		t = Mathf.MoveTowards(0, 1, (ElapsedTime) / FinishTime);
		img.fillAmount = t;
		if (t == 1.0) {
			ok = true;
		}
			bt.interactable = Check_money () && ok;
		// ready stays set until Time.time passes next_time, which is then pushed 0.1 seconds
		// ahead.
		if (next_time <= Time.time && ready == true ) {
			next_time = Time.time + 0.1f;
			ready = false;
		}
		}
}

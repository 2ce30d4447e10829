/*
 * Drives one draggable inventory card: it shows the stats, icon and rarity colour of its Loot and
 * reacts to drags and clicks by moving between DropZones. A drag leaves a placeholder in the
 * layout to mark the slot where the card will land. When a move crosses from a shop zone to a
 * non-shop zone the item is bought, and the reverse sells it. Clicks move the card between the
 * hand, the two craft slots and the result zone, or buy and sell in shop mode. Every frame, Update
 * hides the card outside a horizontal band and blocks dragging unaffordable shop items.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Item : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler,IPointerDownHandler
{
	

	public int iam;	
	
	public invo.bigtype typ;

	public bool can_use;
	public bool isskill;
	
	public Text txtname;
	public Text txtdescription;
	
	public Text txt_stat;
	public Image img;

	public Image img_stat;
	public Loot loot;
	public Image imgatk;
	public Image imgdef;
	public Image imgmtk;
	public Image imgpri;
	public Image imgback;
	public Text txtatk;
	public Text txtdef;
	public Text txtmtk;
	public Text txtpri;

	public int gem=1;
	public Text txt_gem;
	// Use this for initialization
	void Start () {
		if (invo.me.draw_gem){
			Obj_gemme.SetActive(true);
			// Start runs before refresh, so iam still holds its serialized value here; for
			// example, iam 12 gives gem 1+2 = 3, and a non-negative iam always gives 1 to 5.
			gem = 1+(iam%5);
			Group.change (gem);
		}
		refresh ();
	}
	public bool canmove;
	public void refresh()
	{
		// These cached lists feed the show/hide loop in Update. By default only active children
		// are collected, so a child enabled later is not in them until refresh runs again.
		mono = gameObject.GetComponentsInChildren<Image> ();
		alltxt= gameObject.GetComponentsInChildren<Text> ();
		transform.localScale = Vector3.one;
		// Only imgatk is null-checked, so the other three icons and texts are expected to be
		// assigned together with it.
		if (imgatk !=null) {
			imgatk.sprite= invo.me.type [0];
			imgdef.sprite= invo.me.type [1];
			imgmtk.sprite= invo.me.type [2];
			imgpri.sprite= invo.me.type [3];
		}
		if (imgback != null) {
			// The rarity enum, cast to int, indexes the shared colour table, so every rarity value
			// needs a colour entry.
			imgback.color = invo.me.color [(int)loot.stat.rare];
		}
		if (txtatk != null) {
			txtatk.text = loot.stat.atk.ToString ();
			txtdef.text = loot.stat.def.ToString ();
			txtmtk.text = loot.stat.mtk.ToString ();
			txtpri.text = loot.stat.cost.ToString ();
		}
		drop= gameObject.GetComponentInParent<DropZone> ();
		// Setting lastdrop to the current zone means check_change only reacts to moves made after
		// this refresh.
		lastdrop = drop;
		if (txtname != null) {
			txtname.text = loot.stat.rname;
			txtname.color= invo.me.color [(int)loot.stat.rare];
		}
		iam = loot.stat.iam;
		img.sprite= loot.stat.icon;
		if (invo.me.draw_cost) {
			Obj_cost.SetActive (true);
		}
	}

	public DropZone drop;
	public DropZone lastdrop;
	public Image[] mono;
	public Text[] alltxt;
	public bool only_img;
	public GameObject Obj_cost;
	public GameObject Obj_gemme;
	public GroupUi Group;
	/// <summary>
	/// Money is taken without checking the balance; callers gate this through Candrag or the money
	/// check in OnPointerDown.
	/// </summary>
	public void buy()
	{
		Debug.Log ("Check buy");
		invo.me.money -= loot.stat.cost;
		
		invo.me.Info2 ("buy" + loot.stat.rname + " for +" + loot.stat.cost);
		invo.me.son_sell.Play ();
		drop.refresh ();

		if (placeholder != null)
			Destroy (placeholder);
		
		refresh();
		invo.me.global_change ();
	}
	public void sell()
	{
		Debug.Log ("Check sell");
		if (invo.me.can_sell) {
			invo.me.son_sell.Play ();
			invo.me.money += loot.stat.sell;
			
			invo.me.Info2 ("Sell " + loot.stat.rname + " for +" + loot.stat.sell);
			drop.refresh ();

			if (placeholder != null)
				Destroy (placeholder);

			// Destroy takes effect at the end of the frame, so the refresh and global_change below
			// still run on this object.
			Destroy (gameObject);
		}
		refresh();
		invo.me.global_change ();

	}
	public void check_change()
	{
		Debug.Log ("check_change");
		// drop must already point at the new zone: shop to non-shop buys, and non-shop to shop
		// sells.
		if (lastdrop.shop == true && drop.shop ==false) {
			buy ();
		}
		else if (lastdrop.shop == false && drop.shop ==true) {
			sell ();
		}
		
		if (drop.typ == invo.imake.skill) {
			Heartstone.me.start_atk ();
		}
		lastdrop = drop;

	}
	// Update is called once per frame
	public bool Candrag=true;
	public Vector3 vv;

	void Update () {
		if (only_img)
			return;
		vv = transform.position ;
		// fake_occlusion.x is the right edge and .y the left edge; with x=800 and y=0, a card at
		// x=900 is hidden.
		if (vv.x > invo.me.fake_occlusion.x || vv.x < invo.me.fake_occlusion.y) {
			foreach (Image jj in mono){
				jj.enabled=false;
			}
			foreach (Text jj in alltxt){
				jj.enabled=false;
			}
		} else {
			foreach (Image jj in mono){
				jj.enabled=true;
			}
			foreach (Text jj in alltxt){
				jj.enabled=true;
			}
		}
		if (drop.shop ==true) {
			if (invo.me.money >= loot.stat.cost) {
				Candrag = true;
			} else
				Candrag = false;
		} else
			Candrag = true;
	}
	
	
	public Transform parentToReturnTo = null;
	public Transform placeholderParent = null;
	public GameObject placeholder = null;
	
	public bool result_craft= false;

	
	public void OnBeginDrag (PointerEventData eventData)
	{
		if (only_img)
			return;
		// Returning early leaves placeholder null, which makes OnDrag and OnEndDrag ignore the
		// rest of this drag.
		if (!drop.candrag)
        return;
        
		Debug.Log ("OnBeginDrag"+Candrag);
		if (!Candrag)
			return;
		
		placeholder = new GameObject ();
		placeholder.transform.SetParent (this.transform.parent);
		var le = placeholder.AddComponent<LayoutElement> ();
		le.preferredWidth = this.GetComponent<LayoutElement> ().preferredWidth;
		le.preferredHeight = this.GetComponent<LayoutElement> ().preferredHeight;
		le.flexibleWidth = 0;
		le.flexibleHeight = 0;
		placeholder.transform.SetSiblingIndex (this.transform.GetSiblingIndex ());
		
		parentToReturnTo = this.transform.parent;
		placeholderParent = parentToReturnTo;
		// Reparenting to the grandparent pulls the card out of its layout group so it can follow
		// the pointer freely.
		this.transform.SetParent (this.transform.parent.parent);
		
		// Turning off raycast blocking lets the pointer reach the drop zones under the dragged
		// card.
		GetComponent<CanvasGroup> ().blocksRaycasts = false;
		
		}
	
	public void OnDrag (PointerEventData eventData)
	{
		if (placeholder == null)
			return;
		if (only_img)
			return;
		Vector3 vec = (Vector3)eventData.position;
		Vector3 vi= vec ;


		this.transform.position = vi;
		// The placeholder follows whichever parent placeholderParent currently names.
		if (placeholder.transform.parent != placeholderParent)
			placeholder.transform.SetParent (placeholderParent);
		int newSiblingIndex = placeholderParent.childCount;
		for (int i = 0; i < placeholderParent.childCount; i++) {
			// The placeholder goes before the first child to the right of the card. If the
			// placeholder is at index 1 and the card passes the child at index 3, the target
			// becomes 2, because taking the placeholder out shifts later children down.
			if (this.transform.position.x < placeholderParent.GetChild (i).position.x) {
				newSiblingIndex = i;
				
				if (placeholder.transform.GetSiblingIndex () < newSiblingIndex)
					newSiblingIndex--;
				
				break;
			}
		}
		placeholder.transform.SetSiblingIndex (newSiblingIndex);
		
	}
	
	public void OnEndDrag (PointerEventData eventData)
	{
		if (placeholder == null)
			return;
		
		if (only_img)
			return;
		Debug.Log ("OnEndDrag");


		this.transform.SetParent (parentToReturnTo);
		// The card takes over the placeholder's slot before the placeholder is destroyed.
		this.transform.SetSiblingIndex (placeholder.transform.GetSiblingIndex ());
		
		GetComponent<CanvasGroup> ().blocksRaycasts = true;
		
		transform.localPosition=Vector3.zero ;
		
		Destroy (placeholder);
		if ( result_craft) {
	
			invo.me.craft_finish ();
			result_craft = false;
		
		} else
        invo.me.global_change ();
		
		// Forcing the layout pass lets the zone's refresh see the final child positions.
		Canvas.ForceUpdateCanvases ();
		drop.refresh ();
	}
	
	public void OnPointerDown (PointerEventData eventData)
	{	
		if (Heartstone.me != null) {
			Heartstone.me.click (this);		
		}
		//dez item
		if (invo.me.make == invo.imake.dez && typ ==invo.bigtype.food) {
			invo.me.dez_item (this);		
		}

		///CRAFTTTTTTT
		if (drop == invo.me.craft2) {
			transform.SetParent (invo.me.zone_hand.transform);
			transform.position = invo.me.zone_hand.transform.transform.position;
			invo.me.crafted = null;
			invo.me.iwant = null;
			invo.me.result.refresh ();
			if (invo.me.result.igot.Count != 0)
				Destroy (invo.me.result.igot [0].gameObject);
		}
		if (drop == invo.me.craft3) {
			transform.SetParent (invo.me.zone_hand.transform);
			transform.position = invo.me.zone_hand.transform.transform.position;
			invo.me.crafted = null;
			invo.me.iwant = null;
			invo.me.result.refresh ();
			if (invo.me.result.igot.Count != 0)
				Destroy (invo.me.result.igot [0].gameObject);
			invo.me.check_for_craft ();
		}
		if (drop == invo.me.result) {
			
			// This expects both craft slots to hold an item; the clicked result keeps its place
			// and both ingredients are used up.
			Destroy (invo.me.craft2.igot [0].gameObject);
			Destroy (invo.me.craft3.igot [0].gameObject);
			invo.me.crafted = null;
			transform.SetParent (invo.me.zone_hand.transform);
			transform.position = invo.me.zone_hand.transform.transform.position;
			invo.me.refresh ();
		}
		
		if (invo.me.make == invo.imake.craft) {
			if (drop == invo.me.zone_hand) {
				invo.me.craft2.refresh ();
				invo.me.craft3.refresh ();
				// A card clicked in the hand fills the first empty craft slot; a recipe is checked
				// only once the second slot is filled.
				if (invo.me.craft2.igot.Count == 0) {
					transform.SetParent (invo.me.craft2.transform);
					transform.position = invo.me.craft2.transform.transform.position;
					invo.me.craft2.refresh ();
					
				} else if (invo.me.craft3.igot.Count == 0) {
					transform.SetParent (invo.me.craft3.transform);
					transform.position = invo.me.craft3.transform.transform.position;
					invo.me.craft3.refresh ();
					invo.me.check_for_craft ();
					
				}
				
			}
			refresh ();
		
		}
			if (invo.me.make == invo.imake.shop) {
			
			if (drop.shop) {
				
		if (invo.me.money >= loot.stat.cost){
					// When the hand is full, the card stays in the shop and no money is spent.
					if (invo.me.zone_hand.count >= invo.me.zone_hand.maxcount)
				return;
					transform.SetParent (invo.me.zone_hand.transform);
					transform.position = invo.me.zone_hand.transform.transform.position;
					buy ();
				}
			} else
				sell ();
		}
	}

}

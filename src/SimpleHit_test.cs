/*
 * While the left mouse button is held and the pointer is not over UI, casts a ray from the main
 * camera against layer and acts on the hit object's layer. Terrain moves easy.me.objend to the hit
 * point. Maison receives the action message. Bonus spawns a four-second effect, is destroyed and
 * also receives the message.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleHit_test : MonoBehaviour {
	public LayerMask layer;
	public Transform trans;
	public string action;
	public LayerMask bonus;

	public LayerMask maison;
	public LayerMask terrain;
	
	[Header("bonus")]public GameObject obj_bonus;
	[Header("maison")]public GameObject obj_maison;
	[Header("terrain")]public GameObject obj_terrain;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButton(0)){
			RaycastHit hit;
			
			EventSystem eventSystem = EventSystem.current;
			if (eventSystem.IsPointerOverGameObject())
				return;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 5000, layer.value)){
				if( (terrain).Contains(hit.collider.gameObject.layer ) ){
					easy.me.objend.transform.position = hit.point;
				}
				if( (maison).Contains(hit.collider.gameObject.layer ) ){
					if(!string.IsNullOrEmpty(action)){
						hit.collider.SendMessage(action,SendMessageOptions.DontRequireReceiver);
					}
				}
				if((bonus).Contains(hit.collider.gameObject.layer)){
						if(obj_bonus!=null){
						GameObject oo = (GameObject)Instantiate(obj_bonus,hit.transform.position,Quaternion.identity);
						Destroy(oo,4.0f);
						}
						// Destroy takes effect at the end of the frame, so the SendMessage below
						// still reaches this collider.
						Destroy(hit.collider.gameObject);
					if(!string.IsNullOrEmpty(action)){
						hit.collider.SendMessage(action,SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
	public void Creation(RaycastHit hit){
		Debug.Log ("HIt ");
		// Money must be above 50, so exactly 50 is not enough to pay the 50 cost.
		if (manage.me.money > 50) {
			manage.me.money-=50;
			Sonman.me.play_sound(Sonnore.explo,hit.point);
			UnityEngine.AI.NavMeshHit hi;
			UnityEngine.AI.NavMesh.SamplePosition(hit.point, out hi, 50.0f, UnityEngine.AI.NavMesh.AllAreas);

			LinkUi.me.Random_Mask();
		}
	}
}

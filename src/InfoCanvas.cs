/*
 * Drives a world-space panel under an entity that fades in while its root object is the selected
 * easy.me.player and fades out otherwise. It shows the entity's level and wires sell and upgrade
 * buttons to the entity. Each LateUpdate it follows its parent at a fixed offset and turns to face
 * the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoCanvas : MonoBehaviour {
	
	public Gradient healthGradient;
	public Vector3 offset;
	public bool visible;
	public UnityEngine.UI.Button sell;
	public UnityEngine.UI.Button upgrade;


	public UnityEngine.UI.Text txt_lvl;

	private float alpha;
	private Camera cachedCamera;
	private CanvasRenderer[] cachedCanvasRenderers;
	private Image sliderFill;
	private info entity;

	public float maxDistanceFromCamera = 100f;

	public bool keepRelativePosition = true;
	
	private Transform cachedTransform;
	// Use this for initialization
	void Start () {
		
		cachedCamera = Camera.main;
		cachedCanvasRenderers = GetComponentsInChildren<CanvasRenderer>();
		entity = GetComponentInParent<info> ();

		sell.onClick.AddListener (() => {Onsell ();});
		upgrade.onClick.AddListener (() => {OnUpgrade();});

		cachedTransform = transform;
	}

	public void OnUpgrade(){

		// An upgrade costs 1 money; at 0 nothing happens and no sound plays.
		if (manage.me.money >= 1 ) {
			manage.me.money--;
			entity.Upgrade ();
			Sonman.me.son_bonus.Play ();
		}

	}
	public void Onsell(){
		Sonman.me.son_best.Play ();
		// Destroys the whole root hierarchy, meaning the entity itself; no money is returned here.
		Destroy( transform.root.gameObject );
	}
	// Update is called once per frame
	void Update () {

		visible = (gameObject.transform.root.gameObject == easy.me.player);
		// Alpha changes by deltaTime each frame, so a full fade in or out takes one second,
		// clamped to 0..1.
		alpha = Mathf.Clamp01(alpha + Time.deltaTime * (visible ? 1 : -1));
		foreach (var cr in cachedCanvasRenderers)
			cr.SetAlpha(alpha);


		if (visible == true) {
			Udpate_info();
		}

	}
	public void Udpate_info(){
		if (txt_lvl != null) {

			txt_lvl.text = entity.lvl.ToString ();
		}
	}
	void LateUpdate(){
		if (keepRelativePosition) {
			cachedTransform.position = cachedTransform.parent.position + offset;
		}
		if (cachedCamera)
			transform.rotation = Quaternion.LookRotation(cachedCamera.transform.forward, cachedCamera.transform.up);
	}
}

using UnityEngine;

public class Lanceur : MonoBehaviour {

    public GameObject Obj;
    public Vector3 offset;
	// Use this for initialization
	void Start () {
	
	}
    public void Create_Obj()
    {
       GameObject O= Instantiate(Obj, transform.position + offset, transform.rotation) as GameObject;
       // Stops the spawned object from hitting the launcher's own collider. Obj must carry a
       // SphereCollider.
       Physics.IgnoreCollision(O.GetComponent<SphereCollider>(), transform.GetComponent<Collider>());
    }
	// Update is called once per frame
	void Update () {
	
	}
}

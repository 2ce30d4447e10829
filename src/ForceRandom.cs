using UnityEngine;

public class ForceRandom : MonoBehaviour {
    public float speed;
    public int money;
	// Use this for initialization
	void Start () {
        Rigidbody p = gameObject.GetComponent<Rigidbody>();
        manage.me.money ++;
        transform.rotation = Random.rotation;
        // The impulse follows transform.forward, so the random rotation must be set before it.
        p.AddForce(transform.forward * speed, ForceMode.Impulse);
        Destroy(gameObject, 15);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class OnDead : MonoBehaviour
{
/// <summary>
/// Receives the Set_dead broadcast from info so the object drops as a loose physics body.
/// </summary>
public void Set_dead()
{
    gameObject.AddComponent<Rigidbody>();
gameObject.AddComponent<BoxCollider>();
}
    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}

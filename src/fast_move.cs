/*
 * Moves this object toward target each frame at speed units per second, landing exactly on it
 * without overshooting.
 */
using UnityEngine;

public class fast_move : MonoBehaviour
{

    public GameObject target;
    public float speed = 50;
    public bool meca;
    public float after;


    void Awake()
    {
      
    }

    void Update()
    {
        this.transform.position = Vector3.MoveTowards(this.transform.position, target.transform.position, Time.deltaTime * speed);
    }

    
}

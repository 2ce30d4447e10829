using UnityEngine;

public class Ballon : MonoBehaviour
{
    public GameObject follow;
    public bool follower;
    public Vector3 direction;
    public Vector3 velo;
    public float boost;
    public Vector3 offset_rotation;
    public bool ready;
    public Vector3[] segments = new Vector3[0];
    public Vector3 hit_point;
    public GameObject Last_Player_Shoot;

    public Vector3 start_pos;

    void Start()
    {
        start_pos = transform.position;
    }

    public void Shoot()
    {
    }

    public void Pass()
    {
    }

    public void restart()
    {
        follow = null;
        velo = Vector3.zero;
        transform.position = start_pos;
    }

    public void simulatePath()
    {
    }
}

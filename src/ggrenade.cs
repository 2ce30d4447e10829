/*
 * Each frame moves at speed units a second straight to target, then stays there.
 */
using UnityEngine;

public class ggrenade : MonoBehaviour
{
    public Vector3 target;
    public float speed = 20;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);
    }
}

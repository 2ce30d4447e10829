/*
 * When me is rotation, spins its object about its own up axis at speed degrees a second (30 by
 * default); nothing leaves it still.
 */
using UnityEngine;

public class HotEnable : MonoBehaviour
{
    public enum Do
    {
        nothing,
        rotation
    }
    public Do me;
    public float speed = 30;

    void Update()
    {
        if (me == Do.rotation)
        {
            transform.Rotate(Vector3.up * speed * Time.deltaTime);
        }
    }
}

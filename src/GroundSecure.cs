/*
 * Teleports the object back to Vv whenever it falls below y = -50.
 */
using UnityEngine;

public class GroundSecure : MonoBehaviour
{
    public Vector3 Vv;
	void Start ()
    {
	}
	void Update () {
	    if (transform.position.y < -50f)
        {
            transform.position = Vv;
        }
	}
}

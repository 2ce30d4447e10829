/*
 * Each late frame eases toward target plus offset (10 up, 10 back by default) and looks at the
 * target.
 */
using UnityEngine;

public class follow : MonoBehaviour
{
    public GameObject target;
    public Vector3 offset = new Vector3(0, 10, -10);
    public float lerp_move = 5;

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }

        Vector3 pos = target.transform.position + offset;
        // A lerp factor of deltaTime times 5 closes about 8% of the gap a frame at 60 frames a
        // second.
        transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * lerp_move);
        transform.LookAt(target.transform.position);
    }
}

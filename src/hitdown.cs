/*
 * While ready, casts a ray down from 500 units above the object each frame; on the first hit in
 * layer, it parents the object to that collider and places it on the hit point.
 */
using UnityEngine;

public class hitdown : MonoBehaviour
{
    public bool ready;
    public Vector3 offset;
    public bool repete;
    public LayerMask layer;

    void Start()
    {
        if (!ready) { ready = true; }
    }

    public void down()
    {
        RaycastHit hit;
        if (Physics.Raycast(this.transform.position + new Vector3(0, 500f, 0), Vector3.down, out hit, 5000f , (int)layer))
        {
            this.transform.SetParent(hit.collider.transform);
            this.transform.position = hit.point;
            ready = false;
        }
    }
    void Update()
    {
        if (ready) { down(); }
      

    }
}

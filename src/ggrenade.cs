using UnityEngine;

public class ggrenade : MonoBehaviour
{
    public Vector3 target;
    public float speed = 20;
    public float destroy_after = 2;
    public bool arrived;

    void Update()
    {
        if (arrived)
        {
            return;
        }

        if (target != transform.position)
        {
            transform.LookAt(target);
        }
        transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);

        if (transform.position == target)
        {
            arrived = true;
            Destroy(gameObject, destroy_after);
        }
    }
}

using UnityEngine;

public class bot : MonoBehaviour
{
    public Transform follow;
    public int life = 1;
    public bool boss;
    public int iam;
    public float speed = 5;

    void Update()
    {
        // A wave is over when no bot is left, so a bot without life removes itself.
        if (life <= 0)
        {
            Destroy(gameObject);
            return;
        }

        if (follow != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, follow.position, Time.deltaTime * speed);
        }
    }
}

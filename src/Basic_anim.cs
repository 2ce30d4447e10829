using UnityEngine;

public class Basic_anim : MonoBehaviour
{
    public enum Direction_vector
    {
    }

    public GameObject Target;
    public GameObject Target_move;
    public bool bot;
    public int team;
    public bool can_move = true;
    public bool OnGroud;
    public CharacterController car;
    public Transform fake_target;

    void Awake()
    {
        if (car == null)
        {
            car = GetComponent<CharacterController>();
        }
    }

    void Update()
    {
        if (car != null)
        {
            OnGroud = car.isGrounded;
        }
    }

    public void lookme(GameObject tt)
    {
        // Turns only about the vertical axis to face tt.
        if (tt != null)
        {
            Vector3 lookPos = tt.transform.position - transform.position;
            lookPos.y = 0;
            if (lookPos != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(lookPos);
            }
        }
    }

    public float speed = 3;

    // A bot free to move runs at its Target (the ball, or the point sport gives it).
    void FixedUpdate()
    {
        if (bot && can_move && Target != null)
        {
            lookme(Target);
            transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, speed * Time.deltaTime);
        }
    }
}

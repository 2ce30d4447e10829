/*
 * Keeps a volley player walking toward a target point of its own, made at Start where the player
 * stands. Resest puts both the player and that point back at the start, so the player stays put.
 */
using UnityEngine;

public class VolleyPlayer : MonoBehaviour
{
    public Animator meca;
    public bool iambot;
    public int team;
    public bool Ontime;
    public Transform Target;
    public Vector3 start_pos;
    public float speed = 5;

    void Start()
    {
        meca = gameObject.GetComponentInChildren<Animator>();
        start_pos = transform.position;
        // The target is unparented, so moving the player never drags it along.
        Target = new GameObject().transform;
        Target.name = "T" + transform.name;
        Target.position = transform.position;
    }

    // Walks toward its Target, which VolleyTeam moves to where the ball comes down.
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, Target.position, speed * Time.deltaTime);
    }

    public void Resest()
    {
        transform.position = start_pos;
        Target.position = start_pos;
    }
}

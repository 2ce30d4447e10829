/*
 * Drives a rigidbody toward an object carrying the tag in tags, chosen on the nearest-pick path or
 * at random, and turns to face it. A collision with a Gold-tagged object sends it hitme.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class WalkHere : MonoBehaviour
{
    public Transform target;
    public Rigidbody rig;
    public float speed = 5f;
    public Tagg tags;

    private void Start()
    {
        rig = gameObject.GetComponent<Rigidbody>();
    }

    private void LateUpdate()
    {
        if (target == null)
        {
            GameObject[] go = GameObject.FindGameObjectsWithTag(tags.ToString());
            if (go.Length != 0)
            {
                // Range over ints excludes 100, so 51 to 99 pass: the Helpme.proche branch is
                // taken in 49 of 100 cases.
                if (UnityEngine.Random.Range(0, 100) > 50)
                {
                    target = Helpme.proche(go.ToList(), transform.position).transform;
                }
                else
                {
                    target = go.Rand().transform;
                }
            }
        }

        if (target != null)
        {
            // Scaled by the fixed step, so speed 5 with a 0.02 step gives 0.1 units a second.
            rig.velocity = transform.forward * speed * Time.fixedDeltaTime;
            Vector3 look = target.position;
            // Keeping the own height makes it turn only around the vertical axis.
            look.y = transform.position.y;
            transform.LookAt(look);
        }
        else
        {
            rig.velocity = Vector3.zero;
        }
    }

    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag(("Gold")))
        {
            other.gameObject.SendMessage("hitme", SendMessageOptions.DontRequireReceiver);
        }
    }
}

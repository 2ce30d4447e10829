/*
 * Turns particle hits into game effects. Awake caches the particle system and a reusable event
 * list, and OnEnable limits collisions to layerMask. For each collision event, the code damages
 * the info found under the hit object's root on the player's behalf and plays sonne. When
 * rig_boost is nonzero, it also pushes the hit Rigidbody along the particle's direction at the
 * contact point.
 */
using UnityEngine;
using System.Collections.Generic;

public class Parcticule_Collision : MonoBehaviour
{
    public bool debug;
    /// <summary>
    /// Reused on every callback, so GetCollisionEvents fills the same list instead of allocating a
    /// new one.
    /// </summary>
    private List<ParticleCollisionEvent> collisionEvents;
    private ParticleSystem ps;

    public float dmg = 1;
    public float unpin = 5;
    public LayerMask layerMask;

    public float Force = 1000.0f;
    public float rig_boost;


    public ParticleSystem blood;
    public Sonnore sonne;
    void Awake()
    {
        ps = GetComponent<ParticleSystem>();
        collisionEvents = new List<ParticleCollisionEvent>();
    }

    /// <summary>
    /// Awake sets ps before the first OnEnable, so the layer mask is applied on every enable.
    /// </summary>
    void OnEnable()
    {
        if (ps != null)
        {
            ParticleSystem.CollisionModule particleSystemCollider = ps.collision;
            particleSystemCollider.collidesWith = layerMask;
        }
    }

    void OnParticleCollision(GameObject other)
    {
        if (debug)
        {
            Debug.Log("Particule_Collision" + other.name);
        }

        int numCollisionEvents = ps.GetCollisionEvents(other, collisionEvents);
        // One callback can carry several events for the same object, so damage and sound repeat
        // once per event, not once per object.
        for (int i = 0; i < numCollisionEvents; i++)
        {
            if(other.transform.root.GetComponentInChildren<info>() != null)
            {
                if (debug)
                {
                    Debug.Log("Info" + other.name);
                }

                other.transform.root.GetComponentInChildren<info>().takedmg(easy.me.scriptplayer);
            }
            else
            {
                
            }
            Sonman.me.play_sound(sonne, transform.position);


            if (rig_boost != 0)
            {
                Rigidbody rb = other.GetComponent<Rigidbody>();
                if (rb)
                {
                    Vector3 pos = collisionEvents[i].intersection;
                    // The force's size is always rig_boost whatever the particle's speed; only its
                    // direction comes from the velocity.
                    Vector3 force = collisionEvents[i].velocity.normalized * rig_boost;
                    rb.AddForceAtPosition(force, pos);
                }
            }
        }
    }


}

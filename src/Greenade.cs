/*
 * Detonates after `after` seconds, using the Invoke scheduled in Start. Explo spawns the effect
 * and queues the grenade's removal. It then damages and pushes every Perso rooted in range except
 * the thrower pp, and can also blast nearby rigidbodies.
 */
using System.Collections.Generic;
using UnityEngine;

public class Greenade : MonoBehaviour
{
    public float after = 1.5f;
    public Perso pp;
    public GameObject sfx;
    public float SizeExplosion = 3.1f;
    public float forceExplosion = 6.5f;
    public bool add_force_to_rig;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Explo", after);
    }

    public void Explo() {
  
        if (sfx != null)
        {
            GameObject sffff = Instantiate(sfx, transform.position, Quaternion.identity);

            Destroy(sffff, 5.0f);
        }  
         // Unity defers Destroy until the end of the frame, so transform.position stays usable for
         // the rest of this method.
         Destroy(gameObject, 0.0f);
        float m = 2f;
        // With the defaults the radius is 3.1 * 2 = 6.2 units, and the same radius bounds the
        // rigidbody blast below.
        float f = SizeExplosion * m;
           Collider[] hitColliders = Physics.OverlapSphere(transform.position, f);
              List<Rigidbody> All = new List<Rigidbody>();
            foreach (Collider hit in hitColliders)
            {
               if (hit.gameObject.transform.root.gameObject.GetComponent<Perso>() != null)
               {
                   Perso Enemyatk = hit.gameObject.transform.root.gameObject.GetComponent<Perso>();
                    if (pp != Enemyatk) {
                           Enemyatk.takedmg(pp, 10);
                                Vector3 a = hit.gameObject.transform.root.position - transform.position;
                                   // The push runs from the grenade to the target's root, is
                                   // raised 0.5 on y and scaled by 1.5, then queued on
                                   // other_force.
                                   a.y += 0.5f;
                                   Enemyatk.other_force.Add(a * 1.5f);
                    }
               }

                 // Each rigidbody is gathered once even if several of its colliders overlap, and
                 // colliders carrying Bonus are left out.
                 if (hit.attachedRigidbody != null && !All.Contains(hit.attachedRigidbody) && hit.GetComponent<Bonus>() == null)
                 {
                         All.Add(hit.attachedRigidbody);
                 }

            }
           

            foreach (Rigidbody stt in All)
            {
                if (add_force_to_rig) {
                     stt.isKinematic = false;
            // Subtracting (0,-1,0) puts the blast centre one unit above the grenade; the impulse
            // strength is 6.5 * 2 = 13, with an upward modifier of 2.
            stt.AddExplosionForce((forceExplosion * m), transform.position - new Vector3(0, -1.0f, 0), f, 1f * m, ForceMode.Impulse);

                }
               
            }
        
    }



    void OnCollisionEnter(Collision other)
    {
        Debug.Log("GRENADE " + other.gameObject.name);

    }



    // Update is called once per frame
    void Update()
    {
        
    }
}

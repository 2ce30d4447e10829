/*
 * Breaks apart when a Player enters its trigger, removing its own Rigidbody and SphereCollider and
 * making child rigidbodies fall freely; a Player collision adds 150 to the score and plays a
 * click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class hit : MonoBehaviour
{
    public float Life = 5f;
    void Start()
    {
    }
    void Update()
    {
    }
    IEnumerator after()
    {
        
        yield return new WaitForSeconds(5f);
       
    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Destroy(gameObject.GetComponent<Rigidbody>());
            Destroy(gameObject.GetComponent<SphereCollider>());
            // GetComponentsInChildren also returns this object's own Rigidbody, which Destroy only
            // removes after the current update step, so it is changed here too.
            foreach (Rigidbody item in gameObject.GetComponentsInChildren<Rigidbody>())
            {
                item.useGravity = true;
                item.isKinematic = false;
            }
        }
        if (Other.gameObject.tag == "Finish")
        {
          
        }
        if (Other.gameObject.tag == "MainCamera")
        {
           
        }

    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            easy.me.score += 150;
            Sonman.me.oneshot(sonone.click);
        }
        if (collision.gameObject.tag == "Finish")
        {

        }
        if (collision.gameObject.tag == "MainCamera")
        {

        }

    }
}

/*
 * Subtracts damage from Life and, once Life reaches zero or below, spawns obj at this position for
 * 5 seconds and destroys this object after destoyafter seconds; gravity turns on one second after
 * start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fast_Take_Dmg : MonoBehaviour
{

    public GameObject obj;
    public float Life = 100;
    public float destoyafter;
    public bool dead;

    public void takethis(float dd) {

        Life -= (dd);
        if (Life <= 0) {
            GameObject bb = (GameObject)Instantiate(obj, transform.position, Quaternion.identity);
            Destroy(bb, 5);

            Destroy(this.gameObject, destoyafter);

        }

    }
    IEnumerator Start()
    {
        
        yield return new WaitForSeconds(1);
        this.gameObject.GetComponent<Rigidbody>().useGravity = true;

    }

    void Update()
    {

    }
}

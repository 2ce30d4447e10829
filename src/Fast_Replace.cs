/*
 * Teleports this object, or its root, onto one of the GameObjects tagged with the name of tt, then
 * zeroes the rigidbody velocities under the root. Replace runs after the start delay, on a
 * repeating random timer, on player contact, when the object falls below OnY, when it is too far
 * from easy.me.iam, on the reset button, and once when a downward ray first hits the layer.
 * Last_Pos remembers the chosen point, so with hide_spawn the current point stays hidden and the
 * previous one is shown again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fast_Replace : MonoBehaviour
{



       public bool OnTrigger;
    public int OnY;
    public int Distance;
    public Tagg tt;
    public float wait = .1f;
    public bool ready;
    public bool hide_spawn;

    Rigidbody rig;
    public GameObject Last_Pos;

    public Vector2 evrytime;

    public bool set_parent;
    public Vector3 Offset;

    public bool UseRoot = true;


    public bool button_easy;

    public bool bylvl;
    public bool do_rotate = true;
    public Skill use;

    private int fake;

    public LayerMask layer;


    public bool hit_ground;

    IEnumerator Start()
    {


        if (this.GetComponent<Rigidbody>() != null) { rig = this.GetComponent<Rigidbody>(); }
       
        yield return new WaitForSeconds(wait);
        // A wait of zero skips this first replace.
        if (wait != 0) { Replace(); }

        if (evrytime != Vector2.zero) {

            // repeat reschedules itself after every call, each time with a fresh random delay
            // between evrytime.x and evrytime.y.
            Invoke("repeat", Random.Range(evrytime.x, evrytime.y));
        }


        yield return new WaitForSeconds(wait);
        // Until this second wait ends, Replace moves the object but does not fire the Skill in
        // use.
        ready = true;

    }

    public void repeat() {
        Replace();

        Invoke("repeat", Random.Range(evrytime.x, evrytime.y));

    }
    public void Replace()
    {
        if(ready && use != null) {
            use.transform.position = this.transform.position;
            use.Action();
        }

        GameObject[] here = GameObject.FindGameObjectsWithTag(tt.ToString());
        // A hidden point is not found; when it is the only one, it is used again.
        if (here.Length == 0 && Last_Pos != null) { here = new[] { Last_Pos }; }

        if (here.Length == 0) { Debug.Log("REPLACE FASLE"); return; }
        int find = Random.Range(0, here.Length);

        if (bylvl) {
            // Level mode picks by remainder: inlevel 7 with 3 points gives index 1.
            find = manage.me.inlevel % here.Length;
        }

        if (UseRoot)
        {


            this.transform.root.position = here[find].transform.position + Offset;
            if (do_rotate)
            {
                this.transform.root.rotation = here[find].transform.rotation;

            }
        }
        else {


            this.transform.position = here[find].transform.position + Offset;
            if (do_rotate) {
                this.transform.rotation = here[find].transform.rotation;

            }
        }

       
        if (hide_spawn) {
            here[find].SetActive(false);

        }
        // When the fallback reuses Last_Pos, hide_spawn hides it and this line shows it again.
        if (Last_Pos != null) {
            Last_Pos.SetActive(true);
        }
        Last_Pos = here[find];

        Rigidbody[] lll = this.gameObject.transform.root.GetComponentsInChildren<Rigidbody>();
        if (lll.Length != 0) { foreach (Rigidbody rr in lll) {
                rr.velocity = Vector3.zero;
                rr.angularVelocity = Vector3.zero;
            } }


        if (rig != null) {
            rig.velocity = Vector3.zero;
            rig.angularVelocity = Vector3.zero;
        }

        if (set_parent) {
            this.transform.parent = here[find].transform;
        }
    }
    
    public void OnTriggerEnter(Collider other)
    {
        
         if (OnTrigger== false) { return; }
        
        if (other.transform.root.tag == "Player") { Replace(); }
    }

    void Update()
    {
        if (button_easy == true) {
            if (ETCInput.GetButtonDown("reset")) { Replace(); }
        }
        // A value of 0 turns this check off, and a Distance of 0 does the same for the next one.
        if (OnY != 0) { if (this.transform.position.y < OnY) { Replace(); } }
        if (Distance != 0) { if (easy.me.iam == null) { } else if (Vector3.Distance(this.transform.position, easy.me.iam.transform.position) > Distance) { Replace(); } }

        if (!hit_ground) {

            RaycastHit hit;
            Vector3 pos = this.transform.position;
            if (Physics.Raycast(pos, Vector3.down, out hit,500f,layer.value))
            {
                hit_ground = true;
             // The new empty object at the hit point carries the same tag, so it joins the
             // candidates for the Replace just below.
             GameObject  ddd = new GameObject();
                ddd.tag = tt.ToString();
                ddd.transform.position = hit.point;


                Replace();
            }



        }

    }
}

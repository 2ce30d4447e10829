/*
 * Makes the object jump in an arc with a DOTween DOJump toward move_to and deal one hit to the
 * first valid target it touches while airborne. Start has to run first: it creates the helper
 * transform t and finds the Animator, CharacterController and Rigidbody in the children. Try_Jump
 * starts the tween, sets inair and send_dmg, and schedules after to clear both once durer has
 * passed. Collision callbacks and Update then use those flags.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;

public class mijump : MonoBehaviour {
    public float hauteur = 5;
    public float speed = 5;
    public bool bt_easy;
    public Vector3 move_to;
    public float durer;
    public bool destroy;
    public Animator meca;
    public CharacterController car;
    public Rigidbody rig;
    Transform t;
    public Transform transform_pos;
    public Ease eas;
    public Tagg tag;
    public float last_time;
    public bool inair;
    public bool send_dmg;
    public float magnitude_y;
    // Use this for initialization
    IEnumerator Start() {
        
        // The helper transform is a new, empty scene object; Try_Jump copies this object's
        // position and rotation onto it.
        t = new GameObject().transform;
        meca = gameObject.GetComponentInChildren<Animator>();
        if (gameObject.GetComponentInChildren<CharacterController>() != null)
        {
            car = gameObject.GetComponentInChildren<CharacterController>();
        }
        if (gameObject.GetComponentInChildren<Rigidbody>() != null)
        {
            rig = gameObject.GetComponentInChildren<Rigidbody>();
        }

        yield return new WaitForSeconds(durer);
    }


    public void Try_Jump()
    {
        Debug.Log("Send_Jump");
    // With a tag set, the target becomes the object that Helpme.proche returns from all objects
    // carrying that tag, measured against transform_pos. At least one such object must exist, or
    // chef_ennemis cannot supply a position.
    if(tag != Tagg.none )
    {
            List<GameObject> ennemis = GameObject.FindGameObjectsWithTag(tag.ToString()).ToList();
            GameObject chef_ennemis = Helpme.proche(ennemis.ToList(), transform_pos.position);
            move_to = chef_ennemis.transform.position;
        }
        t.transform.position = transform.position;
        t.transform.rotation = transform.rotation;
        DOTween.Init();
        Sequence mySequence = DOTween.Sequence ();

        mySequence.SetEase(eas);

        // DOJump does one bounce of height hauteur and lasts durer seconds, the same delay used
        // for the Invoke of after below, so the flags clear when the arc ends.
        mySequence.Append(transform.DOJump (move_to, hauteur, 1, durer));

        mySequence.SetLoops (0);
        mySequence.Play ();

        Invoke("after",durer);
        inair = true;
        send_dmg = true;
        // last_time marks the jump start. The collision handler ignores ground contact for the
        // first 0.5 s, so touching the ground at takeoff does not end the jump at once.
        last_time = Time.time;
        meca.SetBool("jump", true);
    }

    public void after()
    {
        inair = false;
        send_dmg = false;
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if(Time.time > last_time + 0.5f)
        {
            inair = false;
        }

        if (send_dmg)
        {
            // Damage needs both the "GameController" tag and an info component. send_dmg is then
            // cleared, so one jump deals at most one hit of 1.
            if (hit.transform.tag == "GameController" && hit.collider.gameObject.GetComponent<info>() != null)
            {
                info AI = hit.collider.gameObject.GetComponent<info>();
                AI.HitMe(1f, false);
                send_dmg = false;
            }
        }
    
    }

    void Update()
    {


        if (inair)
        {
            // While airborne, magnitude_y is smoothed toward the controller's vertical speed by 1%
            // of the gap each frame. This needs car, so it depends on a CharacterController being
            // found in Start.
            magnitude_y = Mathf.Lerp(magnitude_y, car.velocity.y, .01f);
        }

        if (bt_easy)
        {
            if (!inair)
            {
                if (ETCInput.GetButton("jump"))
                {
                    // In easy mode the jump button aims 5 units straight ahead, and it works only
                    // while not already in the air.
                    move_to = transform.position + transform.forward * 5;
                    Try_Jump();
                }
            }
        }
    }
}

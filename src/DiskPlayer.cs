/*
 * Lets a player take the ball and send it off. Start looks up the scene's Ballon and
 * Calcul_trajectoire, replacing any values set in the inspector. The ball attaches when it comes
 * within 2 units on the ground plane or touches a "Loot" trigger. An attached ball is kept aligned
 * with the player each frame. Bots shoot at once, and human players shoot on mouse release. Shoot
 * raises `trow` for 0.25 s, and during that window neither pickup path can grab the ball again.
 */
using UnityEngine;

public class DiskPlayer : MonoBehaviour
{
    public Ballon ball;
    public bool ibot;

    public Transform follower;
    public bool igotball;
    public float rotation_speed = 5;

    public Transform botTarget;
    public Calcul_trajectoire trajectoire;

    public bool trow;

    void Start()
    {
        ball = FindObjectOfType<Ballon>();
        trajectoire = FindObjectOfType<Calcul_trajectoire>();

    }

    public void OnTriggerStay(Collider other)
    {
        if(other.tag == "Loot")
        {
            if(!trow)
            {

                Debug.Log("OnTrigger");
                // Attaches the ball by making the follower its target; a bot releases it again
                // straight away.
                ball.follow = follower.gameObject;
                igotball = true;
                if (ibot)
                {
                    Shoot();
                }
            }
           

        }

       


    }

    public void Shoot()
    {
        // Keeps the player from reattaching the ball it has just released until after() runs.
        trow = true;
        Invoke("after",0.25f);
        igotball = false;
        ball.follow = null;
        ball.direction = transform.forward;
        // Gives the released ball a push along the player's forward direction.
        ball.boost = 1.2f;
    }

    public void after()
    {
        trow = false;
    }

    public void Controle()
    {

        if(!trow)
        {
            Vector3 pos1 = ball.transform.position;
            Vector3 pos2 = transform.position;
            // Flattens both positions so only horizontal distance counts for the 2-unit pickup
            // range.
            pos1.y = 0;
            pos2.y = 0;
            if (Vector3.Distance(pos1,pos2) < 2f)
            {
                ball.follow = follower.gameObject;
                ball.direction = transform.forward;

                if (ibot)
                {
                    Shoot();
                }
                else
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        Vector3 vec = botTarget.transform.position;
                        // Lowers the aim point to ground height before turning the player toward
                        // it, so the shot leaves along that facing.
                        vec.y = 0;
                        transform.LookAt(vec);

                        Shoot();
                    }
                }


            }

        }

    }

    public void gogogo()
    {
        Debug.Log("gogogo");
    }

    void Update()
    {
        
        Controle();

       

        // Keeps an attached ball turned with the player so a later shot uses the current facing.
        if (ball.follow == follower.gameObject)
        {
            
            ball.transform.rotation = transform.rotation;
            ball.direction = transform.forward;
        }
    }

}

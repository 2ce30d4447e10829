/*
 * Drives a goalkeeper whose rigidbody is steered toward a separate Target point. In the running
 * state it tracks the ball along the goal line, or heads straight for the ball when it is near the
 * keeper's start point. In goal-kick and throw-in states it plays the matching clip. Past half of
 * that clip it hands the ball to the team and switches everyone back to running. TryJump dives by
 * tweening Target to the predicted ball point nearest a fixed spot, and `Ontime` blocks any other
 * dive for 1.25 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

using UnityEngine.SceneManagement;

public class FootBall_Gardien : MonoBehaviour
{

    [System.Serializable]
    public class action
    {
        public string Animation;
        public bool isplay;

    }

	/// <summary>
	/// Move invokes this delegate each step while the ball is ready; Start points it at Wait, which
	/// does nothing.
	/// </summary>
	public FootBall_Gardien.AnimationHandle animationState;

  

    public delegate void AnimationHandle();

    public bool iambot;
    public int int_team;
    public foot ff;


    [HideInInspector]
    public Rigidbody rig;
    [HideInInspector]
    public Animator meca;
    public Collider ColliderPos;
    public Transform Target;
    
    /// <summary>
    /// Remembers the position from the previous Move so a velocity can be measured from actual
    /// displacement.
    /// </summary>
    public Vector3  last_pos;
    public Vector3 calcul_velocity;

    public float Magnitude;
    public float speed = 15;
    /// <summary>
    /// Names the animator float that receives the smoothed measured speed.
    /// </summary>
    public string str = "magnitude";
    /// <summary>
    /// Its isplay flag makes Simple start the animation only once, and nothing in this class sets
    /// it back to false.
    /// </summary>
    public action act_simple;

    public Ballon ballon;
    FootBall_Team team;

    public Vector3 start_pos;
    public bool shoot;
    public bool trow;

    public float Distance;



    // Use this for initialization
    void Start()
    {
        meca = gameObject.GetComponentInChildren<Animator>();
        rig = gameObject.GetComponentInChildren<Rigidbody>();
        team = FindObjectOfType<FootBall_Team>();
        ballon = FindObjectOfType<Ballon>();

        // Creates a new empty object as the steering goal; the body never jumps to it, Move only
        // drives velocity toward it.
        Target = new GameObject().transform;
        Target.name = "T" + transform.name;
        Target.position = transform.position;

        start_pos = transform.position;

		animationState = new FootBall_Gardien.AnimationHandle(Wait);
    }



	public void Wait()
	{
	}


    public void Resest()
    {
        transform.position = start_pos;
        Target.position = start_pos;
        // Stops any dive tween still moving the target, without completing it, so the target stays
        // at the start point.
        Target.DOKill(false);
    }

    public void Controle()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // Stays true for one second after each mouse release; every click schedules its own
            // Set_False.
            shoot = true;

            Invoke("Set_False", 1);

        }

    }

    public void Set_False()
    {
        shoot = false;
    }

  

    /// <summary>
    /// Set by TryJump and cleared by after() 1.25 s later, so dives are spaced out.
    /// </summary>
    public bool Ontime;

    public void after()
    {
        Ontime = false;
    }

    public Vector3 check_jump()
    {
        // Sets the first search radius; a predicted point at 1000 units or more is never chosen.
        float dis = 1000;
        Vector3 pos = Vector3.zero;

        Vector3 future = transform.position;

        if (iambot)
        {
            // Sets the reference spot on the bot keeper's side of the center.
            future = new Vector3(2.5f, 0, 0);
        }
        else
        {
            future = new Vector3(-2.5f, 0, 0);
        }


     





        // Keeps the predicted point nearest the reference spot. With no segments the result stays
        // Vector3.zero, and the clamp below turns that into x = 2 for the bot.
        foreach (var item in ballon.segments)
        {

            var distance = Vector3.Distance(item, future);
            if(distance < dis)
            {
                dis = distance;
                pos = item;
            }
        }


        if (iambot)
        {

            // Keeps the dive target on the keeper's own half, the side of its reference point, 2
            // to 80 units out from the center line.
            pos.x = Mathf.Clamp(pos.x, 2, 80);
        }
        else
        {
            // Does the same as the bot case, mirrored onto the negative side, from -80 to -2.
            pos.x = Mathf.Clamp(pos.x, -80, -2);
        }


       

        return pos;
    }


    public void Penalty()
    {
       
    }

    public void Simple()
    {

        if (act_simple.isplay == false)
        {
            act_simple.isplay = true;
            meca.Play(act_simple.Animation);
        }

        // Picks the mirrored or normal animation by which side of the target along z the keeper
        // stands; equal z counts as mirrored.
        if(transform.position.z > Target.position.z)
        {
            meca.SetBool("miroir",false);
        }
        else
        {
            meca.SetBool("miroir", true);
        }



        // Keeps the target's x and slides it to the ball's z, held within the goal mouth. Example:
        // a ball at z 7 puts the target at z 4.5.
        Vector3 pos = Target.transform.position;
        pos.z = ballon.transform.position.z;
        pos.z = Mathf.Clamp(pos.z,-4.5f,4.5f);
        pos.y = 0;
        Target.position = pos;


    }


    public void FixedUpdate()
    {
        if(ff == foot.Runne)
        {
            var distance = Vector3.Distance(ballon.transform.position, start_pos);

            // Within 5 units of the start point, measured in 3D, the keeper goes straight for the
            // ball instead of covering the line.
            if (distance < 5)
            {
                Vector3 best = ballon.transform.position;
                best.y = 0;
                Target.transform.position = best;
            }
            else
            {                

                Simple();
            }

            Move();

        }
        else if (ff == foot.Goalkick)
        {

            var animatorState = meca.GetCurrentAnimatorStateInfo(0);

            // Starts the kick clip on the first step and then waits. Because ff leaves Goalkick
            // once the clip is half done, the kick fires on a single step only.
            if (animatorState.IsName("Base Layer.SoccerPassHeavy"))
            {

                if (animatorState.normalizedTime > 0.5f)
                {
                   
                    ff = foot.Runne;
                    team.Shoot(gameObject);
                    team.Set_All(foot.Runne);
                }

            }
            else
            {
                meca.Play("SoccerPassHeavy");
            }




        }
        else if (ff == foot.Touche)
        {
           
            var animatorState = meca.GetCurrentAnimatorStateInfo(0);

            // Does the same for a throw-in, with the keeper-throw clip and a pass instead of a
            // shot.
            if(animatorState.IsName("Base Layer.SoccerKeeperThrow"))
            {

                if(animatorState.normalizedTime > 0.5f)
                {
                    team.passe(gameObject);
                    ff = foot.Runne;
                    team.Set_All(foot.Runne);
                }

            }
            else
            {
                meca.Play("SoccerKeeperThrow");
            }








        }
    }

    public void SimpleRoutine()
    {
        
        

    }

    private void Move()
    {

        if(ballon.ready)
        {
            animationState.Invoke();
        }





        // Stores the 3D distance to the ball; TryJump overwrites it with a ground-plane distance.
        Distance = Vector3.Distance(transform.position, ballon.transform.position);


        Vector3 vitesse = Target.position - transform.position;
        vitesse = vitesse.normalized;

        float dis = Vector3.Distance(Target.position, transform.position);


        // Within 1 unit of the target the speed drops to a fifth to settle in. Example: with speed
        // 15 and a 0.02 s step, the velocity is 0.3 far away and 0.06 near the target.
        if (dis < 1)
        {
            rig.velocity = vitesse * Time.deltaTime * speed/5;
        }
        else
        {
            rig.velocity = vitesse * Time.deltaTime * speed;
        }


        // On the very first call last_pos is still its default, so the measured velocity is the
        // whole distance from the origin in one step.
        calcul_velocity = (transform.position - last_pos) / Time.deltaTime;

        Magnitude = calcul_velocity.magnitude;
        last_pos = transform.position;

        // Eases the parameter toward the measured speed. With a 0.02 s step the factor is 0.7, so
        // it covers 70% of the gap each step.
        meca.SetFloat(str, Mathf.Lerp(meca.GetFloat(str), Magnitude, Time.deltaTime * 35));

        meca.SetFloat("Horizontal", rig.velocity.x);
        meca.SetFloat("Vertical", rig.velocity.z);

    }


    public void TryJump()
    {
        Vector3 pos1 = ballon.transform.position;

        Vector3 pos2 = transform.position;
        pos1.y = 0;
        pos2.y = 0;

       Distance = Vector3.Distance(pos1, pos2);

        // Dives only while the team is ready, the ball is within 75 units on the ground plane, and
        // the player in possession is on the other team and isn't this keeper.
        if (team.ready && Distance < 75 && team.WhoPlay.int_team != int_team && team.WhoPlay != this)
        {

            if (Ontime == false)
            {
                Debug.Log("TRY JUMMP");

                meca.Play("CheerJump");
                 


                Vector3 best = check_jump();

              

                best.y = 0;
                // Arcs the target, not the body, to the landing point in 0.5 s; Move then pulls
                // the body after it.
                Target.DOJump(best, 300, 1, 0.5f);
                Ontime = true;
                Invoke("after", 1.25f);

            }


        }

    }





}

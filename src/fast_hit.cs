/*
 * Gives a creature four random traits (material a, animation b, speed c and scale z) and rerolls
 * material or scale when hitme receives code 2 or 4. Once ready, each reroll plays a sound and
 * check_all compares this creature with every other fast_hit. Shared material and scale add score,
 * and the level finishes when all creatures match on both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fast_hit : MonoBehaviour
{

    public Material[] mat;
    public Basic_anim bb;
    public SkinnedMeshRenderer skin;
    public Animator meca;
    public UnityEngine.AI.NavMeshAgent nav;

    public int a;
    public int b;
    public int c;
    public int z;

    public bool ready;
    
    IEnumerator Start()
    {
        skin = this.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        bb = this.gameObject.GetComponent<Basic_anim>();
        meca =  this.gameObject.GetComponentInChildren<Animator >();
        nav = this.gameObject.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();

        // These rolls run while ready is false, so they play no sound and score nothing.
        change_mat();
        rand_scale();
        rand_move();
        rand_speed();
        yield return new WaitForSeconds(1.5f);
        ready = true;
    }

    void Update()
    {
     
    }


    public void change_mat()
    {
        int imat = UnityEngine.Random.Range(0, mat.Length);
        skin.material = mat[imat];
        a = imat;
        if (ready) {
            Sonman.me.son_best.Play();

        }
        check_all();
        

    }

    public void rand_scale()
    {
        int scale = UnityEngine.Random.Range(1, 5);
        z = scale;
        // Scale rolls 1 to 4, giving sizes 1.5 to 3.0; a roll of 3 gives 2.5.
        this.transform.localScale = new Vector3(scale * .5f + 1, scale * .5f + 1, scale * .5f + 1);
        if (ready) {
            Sonman.me.son_bonus.Play();

        }
        check_all();
    }


    public void rand_move()
    {
        int mv = UnityEngine.Random.Range(1, 3);

        meca.Play("up." + mv);
        if (ready) {
            Sonman.me.son_push_bonus.Play();

        }
        b = mv;

        check_all();
    }

    public void rand_speed()
    {
        if (ready) {
            Sonman.me.son_take_bonus.Play();
        }

        // A roll of 4 keeps the agent's current speed.
        int speed = UnityEngine.Random.Range(1, 5);

        c = speed;

        if (speed == 1) {
            nav.speed = 3;

        } else if (speed == 2) {
            nav.speed = 9;

        } else if (speed == 3) {
            nav.speed = 9;

        }


        check_all();
    }

    public void check_all()
    {
        if (!ready) {
            return;
        }

        // The search includes this creature, hence the +1 when comparing counts with the total.
        fast_hit [] ff = FindObjectsOfType<fast_hit>();
        int aa = 0;
        int bb = 0;
        int cc = 0;
        int zz = 0;

        foreach (fast_hit ggg in ff)
        {
            if (ggg != this) {
                if (a == ggg.a)
                {
                    aa++;
                }
                if (b == ggg.b)
                {
                    bb++;
                }
                if (c == ggg.c)
                {
                    cc++;
                }
                if (z == ggg.z)
                {
                    zz++;
                }
            }
        }

        // Each other creature sharing scale adds 10, and each one sharing material adds 10.
        easy.me.score += (zz * 10);

        easy.me.score += (aa * 10);

        // Both checks must pass: with 4 creatures, aa = 3 and zz = 3 give win 2, but a scale
        // mismatch resets win to 0.
        int win = 0;
        if (aa+1 == ff.Length) {
            win++;
        } else {
            win = 0;
        }

        if (zz + 1 == ff.Length)
        {
            win++;
        }
        else {
            win = 0;

        }
        Debug.Log(zz + "zz "+ ff.Length);
        if (win ==2) {
            easy.me.score *= 2;
            easy.me.youwin = true;
            easy.me.Finish();
        }

    }



    public void hitme(int iam)
    {
        Debug.Log("hitby" + iam);
        // Codes 1 and 3, and any other value, change nothing.
        switch (iam)
        {
            case 1:


                break;

            case 2:
                change_mat();
                break;
            case 3:

                break;
                
            case 4:
                rand_scale();
                break;


        }
    }

}

/*
 * Sets an Animator's attack parameters on a random timer for bot units. OnEnable and Start each
 * schedule Act, and each Act call schedules the next one, so one Invoke chain runs until the
 * component is disabled, the game finishes or the object is destroyed. Start removes the component
 * from units whose info is not a bot. Act waits while a cible reports no target or one beyond
 * distance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MecaBot : MonoBehaviour
{
    private info inf;
    private cible cib;
    private Animator meca;

    public Vector2 every = new Vector3(0.5f,1.5f);
    public float wait = 5;
    public bool usebool = true;
    public bool usetrigger = false;
    public string str = "atk";
    public string[] strs;
    public float distance = 7.5f;

    IEnumerator Start()
    {

        inf = gameObject.GetComponentInChildren<info>();
        cib = gameObject.GetComponentInChildren<cible>();
        meca = gameObject.GetComponentInChildren<Animator>();

        if (inf != null && !inf.bot)
        {
            Destroy(this);
        }


        yield return new WaitForSeconds(wait);
        // OnEnable also schedules Act, so the first attack can come early; its chain is replaced
        // by this delayed one, so only one chain runs.
        CancelInvoke("Act");
        Invoke("Act", Random.Range(every.x, every.y));
    }
    public void OnDisable()
    {
        CancelInvoke();
    }
    public void OnEnable()
    {
        Invoke("Act", Random.Range(every.x, every.y));
    }


    public void Act()
    {
        if (cib != null)
        {
            // With distance 7.5 and a target 9 units away, nothing is triggered and the check
            // repeats 0.5 to 1.5 seconds later.
            if (cib.target_distance > distance || cib.Target == null)
            {
                Invoke("Act", Random.Range(every.x, every.y));
                return;
            }
        }


        if (easy.me.isfinish)
        {
            // Cancels pending calls and schedules no next Act.
            CancelInvoke();
            return;
        }

        if (usebool)
        {

            if (strs.Length > 0)
            {
                // Every listed bool is cleared first, so only the one picked at random stays true.
                for (int i = 0; i < strs.Length; i++)
                {
                    meca.SetBool(strs[i], false);
                }
                meca.SetBool(strs[Random.Range(0, strs.Length)], true);
            }
            else
            {
                meca.SetBool(str, true);
            }
        }
        if (usetrigger)
        {
            if (strs.Length > 0)
            {
                string ss = strs[Random.Range(0, strs.Length)];

                Debug.Log("ss" + ss);
                meca.SetTrigger(ss);
            }
            else
            {
                meca.SetTrigger(str);
            }
        }
        Invoke("Act", Random.Range(every.x, every.y));
    }
    /// <summary>
    /// Removes this component once the game has finished or the unit is dead.
    /// </summary>
    public void after()
    {
        if (easy.me.isfinish || inf.dead)
        {
            Destroy(this);
        }
    }
    private void Update()
    {

    }


   
}

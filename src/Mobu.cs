/*
 * Drives one AI unit in a two-team match. It walks by NavMeshAgent toward random points around its
 * team's goal, keeps a random enemy as Target and a nearby one as Target_close, and can die and
 * respawn in place. Invoke timers (Change, check, After_Dead, stop_boost) repeat or undo work, and
 * the global events onatk, ondef and onboost make units strike, fire volleys or speed up. Set_Team
 * should run before Change first fires, because Change reads Goal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;

public class Mobu : MonoBehaviour
{
    public int iam;
    public int team = 0;
    public bool isdead = false;
    public moba mob;
    public Animator meca = null;
    public NavMeshAgent nav;
    public Transform Target;
    public Transform Goal;
    public Transform Target_close;
    public Rigidbody rig;
    public float distance;
    public bool is_on_boost;


    /// <summary>
    /// Stores the team index and copies that team's goal. With two teams, the other side is found
    /// as (team + 1) % 2, so team 0 faces 1 and team 1 faces 0.
    /// </summary>
    public void Set_Team(int t)
    {
        team = t;
        Goal = moba.me.team[t].goal;
    }

    public void Setup()
    {

    }
    // Start is called before the first frame update
    IEnumerator Start()
    {
        // Start is a coroutine, so the Animator is looked up only after a 0.1 second wait. Until
        // then meca is null, which is why each use of it is checked.
        nav = gameObject.GetComponent<NavMeshAgent>();
        mob = moba.me;
        nav.SetDestination(mob.team[team].goal.position);
        Invoke("Change", Random.Range(3, 6));
        yield return new WaitForSeconds(0.1f);
        meca = gameObject.GetComponentInChildren<Animator>();
        Invoke("check", Random.Range(1.1f, 3.3f));
        // rig is also set only after the wait, and LateUpdate skips its damping while rig is null.
        rig = gameObject.GetComponent<Rigidbody>();
    }
    public void check()
    {
        // Runs every 1.1 to 3.3 seconds. It hands the opposing team's unit list and this position
        // to Helpme.proche and keeps the transform it returns for onatk.
        Target_close = Helpme.proche(mob.team[(team + 1) % 2].all, transform.position).transform;
        Invoke("check", Random.Range(1.1f, 3.3f));
    }
    public void Change()
    {
        // The next call is scheduled before the dead check, so the cycle keeps running while dead.
        // The integer Random.Range gives 3, 4 or 5 seconds.
        Invoke("Change", Random.Range(3, 6));
        if (isdead)
        {
            return;
        }
        Target = mob.team[(team + 1) % 2].all[Random.Range(0, mob.team[(team + 1) % 2].all.Count)].transform;
        // The destination is the goal shifted by a whole number from -30 to 29 on x and z, with y
        // set to 0. For example, a goal at (100, 2, 0) can yield (85, 0, 29).
        Vector3 rt = Goal.transform.position;
        rt.x = rt.x + Random.Range(-30, 30);
        rt.y = 0;
        rt.z = rt.z + Random.Range(-30, 30);
        nav.SetDestination(rt);
    }

    public void shoot()
    {
        if (isdead)
        {
        }
    }
    public void Set_Dead()
    {
        // This guard stops a unit that is hit twice, say by onatk and then SpecialShoot, from
        // scoring twice for the other team.
        if (isdead)
        {
            return;
        }
        isdead = true;
        nav.Stop();
        mob.team[(team + 1) % 2].score++;
        easy.me.score++;
        if (meca != null)
        { meca.SetBool("dead", true); }

        Invoke("After_Dead", Random.Range(0.75f, 3f));
    }
    public void After_Dead()
    {
        if (meca != null)
        { meca.SetBool("dead", false); }
        isdead = false;
        nav.Resume();
        // Picks a fresh target and destination right after respawn; the pending Change is
        // cancelled first, as Change schedules the next one itself.
        CancelInvoke("Change");
        Change();
    }
    public void takexplosion(int dmg)
    {
        Set_Dead();
    }

    public void LateUpdate()
    {
        if (rig == null)
        {
            return;
        }
        Vector3 slv = rig.velocity;
        // Pulls the rigidbody velocity toward zero by 5 units per second each second, so a push of
        // 10 fades out in about 2 seconds.
        slv = Vector3.MoveTowards(slv, Vector3.zero, Time.deltaTime * 5);
        rig.velocity = slv;
    }
    // Update is called once per frame
    void Update()
    {
        if (Target == null)
        {
            // With no Target, picks a random member of the opposing team and skips the rest of the
            // frame.
            Target = mob.team[(team + 1) % 2].all[Random.Range(0, mob.team[(team + 1) % 2].all.Count)].transform;
            return;
        }
        distance = Vector3.Distance(transform.position, Target.position);
        if (distance < 3f)
        {
        }
        if (meca != null)
        {
            meca.SetFloat("magnitude", nav.velocity.magnitude);
        }
    }

    public void OnEnable()
    {
        // Handlers are added on enable and removed on both disable and destroy. Removing a handler
        // that is not attached has no effect in C#.
        Global_event.onatk += onatk;
        Global_event.ondef += ondef;
        Global_event.onboost += onboost;
        Global_event.onbot += onbot;
    }
    void OnDisable()
    {
        Global_event.onatk -= onatk;
        Global_event.ondef -= ondef;
        Global_event.onboost -= onboost;
        Global_event.onbot -= onbot;
    }
    void OnDestroy()
    {
        Global_event.onatk -= onatk;
        Global_event.ondef -= ondef;
        Global_event.onboost -= onboost;
        Global_event.onbot -= onbot;
    }
    public void onatk(int gg)
    {
        if (isdead)
        {
            return;
        }
        // Units whose team equals the event argument ignore the event. The others kill
        // Target_close if it is within 3 units.
        if (team == gg)
        {
            return;
        }
        if (Target_close == null)
        {
            return;
        }
        distance = Vector3.Distance(transform.position, Target_close.position);
        if (distance < 3f)
        {
            if (meca != null)
            { meca.SetBool("atk", true); }
            // Target_close is expected to carry a Mobu component.
            Target_close.GetComponent<Mobu>().Set_Dead();
        }
    }
    public IEnumerator SpecialShoot()
    {
        Vector3 p = transform.position;
        p.y = p.y + 0.75f;
        Sonman.me.play_sound(Sonnore.bonus, transform.position);
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.1f);
            // Each of the three shots, 0.1 seconds apart, kills a random opposing unit. Picking an
            // already dead unit again does nothing, because of the guard in Set_Dead.
            mob.team[(team + 1) % 2].all[Random.Range(0, mob.team[(team + 1) % 2].all.Count)].GetComponent<Mobu>().Set_Dead();
        }
    }
    public void ondef(int gg)
    {
        if (isdead)
        {
            return;
        }
        // Only live team 0 units answer this event.
        if (team != 0)
        {
            return;
        }
        StartCoroutine("SpecialShoot");
    }
    public void onboost(int gg)
    {
        if (isdead)
        {
            return;
        }
        if (team != 0)
        {
            return;
        }
        // The flag stops boosts from stacking, so the halving in stop_boost restores the base
        // values. For example, speed 3.5 becomes 7, then returns to 3.5 after 0.75 seconds.
        if (is_on_boost)
        {
            return;
        }
        is_on_boost = true;
        nav.acceleration *= 2f;
        nav.speed *= 2f;
        nav.angularSpeed *= 2f;
        Invoke("stop_boost", 0.75f);
    }
    public void stop_boost()
    {
        is_on_boost = false;
        nav.acceleration /= 2f;
        nav.speed /= 2f;
        nav.angularSpeed /= 2f;
    }
    public void onbot(int gg)
    {
        if (isdead)
        {
            return;
        }
        if (team == 0)
        {
            return;
        }
    }


}

/*
 * Runs a two-team lane battle, with team 0 as the player and team 1 as the bot. Awake publishes
 * the instance as moba.me. Start sets the unit count from the level, spawns the opening units, and
 * schedules the bot's repeating attack and grenade loops plus a 60-second deadline. Spawning
 * methods charge a team's money, bump unit_count, and add instances to that team's all list. Other
 * methods read those lists and counters to pick random units, decide the winner and call
 * easy.me.Finish. Update keeps the player goal on the hit marker and prints scores.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class moba : MonoBehaviour {
    public UnityEvent action;
    public int Count_Unit;
    public List<Team> team;
    public List<GameObject> obj;
    public GameObject[] spell;
    public ChangeLook[] change;
    public GameObject[] boss_life;
    public static moba me { get; private set; }
    public GameObject grenadier;
    public Vector3 Vmax;
    public Vector3 Vmin;
    public Vector3 Lmin;
    public Vector3 Lmax;
    public Vector3 look;
    public float mov;
    public float fial;
    public float speed_cam = 1.5f;
    // Use this for initialization
    void Awake()
    {
        me = this;
    }
    IEnumerator Start () {

        // Each 5-level threshold passed adds 2 units, up to +12 at level 30. For example, inlevel
        // 12 passes 5 and 10, so Count_Unit gets +4.
        if(manage.me.inlevel >= 5)
        {
            Count_Unit += 2;
        }
        if (manage.me.inlevel >= 10)
        {
            Count_Unit += 2;
        }
        if (manage.me.inlevel >= 15)
        {
            Count_Unit += 2;
        }
        if (manage.me.inlevel >= 20)
        {
            Count_Unit += 2;
        }
        if (manage.me.inlevel >= 25)
        {
            Count_Unit += 2;
        }
        if (manage.me.inlevel >= 30)
        {
            Count_Unit += 2;
        }
        yield return new WaitForSeconds(0.5f);
        team[0].goal = GameObject.Find("PLAYER").transform;
        team[1].goal = GameObject.Find("FLAG BOSS").transform;
        // Each round tries one bot and one player unit at slot 0. Each spawn is still gated by
        // that team's money, so fewer units can appear.
        for (int i = 0; i < Count_Unit; i++)
        {
            bot_create(0);
            player_create(0);
		}
        yield return new WaitForSeconds(0.5f);
        // With int arguments, Random.Range excludes the maximum, so bot_play starts after exactly
        // 1 s and botshoot after 3 to 5 s.
        Invoke("bot_play", Random.Range(1, 2));
        Invoke("botshoot", Random.Range(3, 6));
        Invoke("SuperEnd", 60);
    }

    public void bot_play()
    {
        if (!easy.me.isfinish)
        {
            easy.me.StartCoroutine(new Global_event().doatk(1));
            StartCoroutine("use_def", 1);
            // Re-invokes itself every 1 to 1.5 s until easy.me.isfinish is set. Each round starts
            // an attack coroutine on easy.me and a team 1 defence burst.
            Invoke("bot_play", Random.Range(1f, 1.5f));
        }
    }

    public void botshoot()
    {

        // The grenade is thrown before the finish check, so one more throw follows the end of the
        // match.
        create_fleche(1);
        if (!easy.me.isfinish)
        {
            Invoke("botshoot", Random.Range(3, 6));
        }
    }

    public void SuperEnd()
    {
        // At the deadline the player wins only with strictly more units; a tie counts as a loss.
        if (team[0].unit_count > team[1].unit_count)
        {
            easy.me.youwin = true;
            easy.me.Finish();
        }
        else
        {
            easy.me.Finish();
        }
    }

    public void checkend()
    {
        if (easy.me.isfinish)
            return;
        // Team 1 running out of units is a win. Team 0 running out ends the match without setting
        // youwin.
        if (team[1].unit_count == 0)
        {
            easy.me.youwin = true;
            easy.me.Finish();
        }
        if (team[0].unit_count == 0)
        {
            easy.me.Finish();
        }
    }

    public void player_create(int ok)
    {
        // Slot ok costs (ok+1)*10 money. For example, slot 0 costs 10, and 10 money is enough.
        if (team[0].money >= (ok+1) * 10)
        {

            team[0].money -= ((ok + 1) * 10);
            GameObject[] pos = GameObject.FindGameObjectsWithTag("Respawn");
            // Needs at least one object tagged "Respawn"; the spawn point is picked at random
            // among them.
            GameObject rtt = pos[Random.Range(0, pos.Length)];
            team[0].unit_count += 1;

            GameObject flo = Instantiate(team[0].unit[ok].gameObject, rtt.transform.position, rtt.transform.rotation) as GameObject;
            flo.SetActive(true);
            flo.SendMessage("Set_Team", 0, SendMessageOptions.DontRequireReceiver);
            // Player units go on layer 8 and bot units on layer 9. Team membership is also passed
            // to any Set_Team receiver on the instance.
            flo.layer = 8;
            flo.name = "pla";
            team[0].all.Add(flo);

        }
    }

    public void bot_create(int ok)
    {
        // Unlike the player, the bot needs strictly more than the cost and pays one extra below.
        // For slot 0 it needs at least 11 money and spends 11.
        if(team[1].money > (ok+1) * 10)
        {
            team[1].money -= ((ok + 1) * 10);
            GameObject[] pos = GameObject.FindGameObjectsWithTag("Finish");
            GameObject rtt = pos[Random.Range(0, pos.Length)];
            team[1].money -= 1;
            team[1].unit_count += 1;

            GameObject flo = Instantiate(team[1].unit[ok].gameObject, rtt.transform.position, rtt.transform.rotation) as GameObject;
            flo.SetActive(true);
            flo.SendMessage("Set_Team", 1, SendMessageOptions.DontRequireReceiver);
            flo.layer = 9;
            flo.name = "bot";

            team[1].all.Add(flo);
        }
    }

    public void invoque_boss(int t)
    {

        // Only one boss per slot t can be alive at a time; a live entry in boss_life blocks a new
        // summon.
        if (boss_life[t] != null)
            return;

        GameObject g = obj[t];

        GameObject[] pos = GameObject.FindGameObjectsWithTag("Respawn");
        GameObject rtt = pos[Random.Range(0, pos.Length)];

        // Summoning takes 1 money without checking the balance, so team 0's money can go below
        // zero.
        team[0].money -= 1;
        team[0].unit_count += 1;

        GameObject flo = Instantiate(g, rtt.transform.position, rtt.transform.rotation) as GameObject;
        flo.SendMessage("Set_Boss", t, SendMessageOptions.DontRequireReceiver);
        flo.SetActive(true);
        boss_life[t] = flo;

        // The slot's button is dimmed to half opacity while its boss lives, and BossDead restores
        // it.
        change[t].GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        team[0].all.Add(flo);
    }


    public void create_fleche(int t)
    {
        // team[t].all must hold at least one unit. The thrower is random, and (t+1)%2 picks the
        // other team's goal as the aim.
        Vector3 fr = team[t].all[Random.Range(0, team[t].all.Count)].transform.position;
        Vector3 ve = team[(t + 1) % 2].goal.position;
        // The target is scattered from -30 to 29 units on x and z around the goal and dropped to
        // ground height.
        ve.x += Random.Range(-30, 30);
        ve.y = 0;
        ve.z += Random.Range(-30, 30);
        GameObject fleche = Instantiate(grenadier, fr, Random.rotation) as GameObject;
        ggrenade rr = fleche.GetComponent<ggrenade>();
        rr.target = ve;
    }

    public void player_def()
    {
        StartCoroutine("use_def", 0);
    }

    public IEnumerator use_def(int gg)
    {
        // Four random units of team gg defend 0.15 s apart; the same unit can be picked more than
        // once.
        for (int i = 0; i < 4;i++)
        {
        GameObject riam = team[gg].all[Random.Range(0, team[gg].all.Count)];
        Mobu perso = riam.GetComponent<Mobu>();
        perso.ondef(gg);
            yield return new WaitForSeconds(0.15f);
        }
       
    }

    public void BossDead()
    {
        foreach (ChangeLook t in change)
        {
            if (t == null)
                continue;
            // A slot whose boss is gone is lit again; one whose boss still lives stays dim.
            if (boss_life[System.Array.IndexOf(change, t)] == null)
            {
                t.GetComponent<Image>().color = new Color(1, 1, 1, 1f);
            }
            else
            {
                t.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            }
        }
    }

    public void dead(Basic_anim d)
    {
        // Each kill gives 1 money to the opposing team.
        if (d.team == 1)
        {
            team[0].money += 1;
        }

        if (d.team == 0)
        {
            team[1].money += 1;
        }

        team[d.team].basic.Remove(d);
        // Emptying either team's basic list ends the match here without setting youwin.
        if (team[0].basic.Count == 0)
        {
            easy.me.Finish();
        }
        if (team[1].basic.Count == 0)
        {
            easy.me.Finish();
        }




    }


        /// <summary>
        /// Serializable so each team's lists, texts and counters can be set in the Inspector. unit
        /// holds the prefabs to copy, and all holds the spawned instances.
        /// </summary>
        [System.Serializable]
    public class Team
    {
        public LayerMask layer;
        public Text txt_score;
        public Text txt_money;
        public List<GameObject> all;
        public List<GameObject> unit;
        public List<Basic_anim> basic;
        public GameObject[] pos;
        public Transform goal;
        public int score;
        public int money;
        public GameObject atk_pos;
        public int unit_count;
    }
    // Update is called once per frame
    void Update () {
        if (team[0].goal != null)
        {
            // team[0].goal is the "PLAYER" object found in Start; it is moved onto easy.me.hit_pos
            // every frame.
            team[0].goal.transform.position = easy.me.hit_pos.transform.position;
        }
        team[1].txt_score.text = team[1].score.ToString();
        team[0].txt_score.text = team[0].score.ToString();
    }
}

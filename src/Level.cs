/*
 * Runs enemy waves from the lvl list, filled in the inspector or by go when auto_generation is
 * set. Once ready, repeat checks every second and, when no bot is left in the scene, spawns the
 * next wave's spawn object plus either one boss or a group of bots that follow it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class Level : MonoBehaviour
{
    [SerializeField]
    public List<niveau> lvl;
    PoolingSystem poolingSystem;
    public int inlevel;
    public int count;
    public Vector3 start_pos;
    public bool active;
    public Text txt;
    [Header("GENERATEUR")]
    public bool auto_generation;
    public List<GameObject> Spawn;
    public List<GameObject> obj;
    public List<GameObject> Obj_boss;
    public int countgg;
    public Vector2 vlife;
    public Vector2 vcount;
    public bool ready;
    /// <summary>
    /// Builds countgg waves from the pools. Spawn, obj
    /// and Obj_boss must be non-empty, and countgg must be at least 1 or the boss step indexes an
    /// empty list.
    /// </summary>
    public void go()
    {

        lvl.Clear();
        // The integer Range gives 1 or 2, and each wave adds another 1 or 2, so wave times climb
        // like 2, 3, 5.
        float lva = UnityEngine.Random.Range(1, 3);
        int lastboss = 0;
        for(int i = 0; i < countgg; i++)
        {
            lvl.Add(new niveau());
            lvl[i].spawn = Spawn[UnityEngine.Random.Range(0, Spawn.Count)];
            lvl[i].obj = obj[UnityEngine.Random.Range(0, obj.Count)];
            lvl[i].time = lva;
            lvl[i].speed = UnityEngine.Random.Range(4, 8);
            lvl[i].life = UnityEngine.Random.Range(1, manage.me.inlevel/10);
            // Range(i, i * 2) returns i to 2i - 1, so wave 3 gets 4 to 6 and wave 0 gets exactly
            // 1.
            lvl[i].count = UnityEngine.Random.Range(i, i*2) + 1;
            lva += UnityEngine.Random.Range(1, 3);
            lastboss = i;
        }
        // lastboss ends as the final index, so only the last wave is a boss wave, with its life
        // doubled.
        lvl[lastboss].boss = true;
        lvl[lastboss].obj = Obj_boss[UnityEngine.Random.Range(0, Obj_boss.Count)];
        lvl[lastboss].life *= 2;
    }
    IEnumerator Start()
    {
        if (auto_generation)
        {
            go();
        }
        InvokeRepeating("repeat", 1, 1);
        yield return new WaitForSeconds(1f);
        ready = true;
    }
    public void repeat()
    {
        if (!ready)
        {
            return;
        }
        // count is the index of the last wave spawned; it advances before use and stops once it
        // reaches the final index, so from 0 the next wave used is lvl[1].
        if (count != lvl.Count -1)
        {
            if (FindObjectsOfType<bot>().Length == 0)
            {
                count ++;
                GameObject go = Instantiate(lvl[count].spawn.gameObject, transform.position, Quaternion.identity);
                if (lvl[count].boss)
                {
                    GameObject obj = lvl[count].obj;
                    GameObject gi =Instantiate(obj, transform.position, Quaternion.identity);
                    gi.GetComponent<bot>().follow = go.transform;
                    // The boss's life adds the current level number to the wave's life.
                    gi.GetComponent<bot>().life = lvl[count].life + manage.me.inlevel;
                    gi.GetComponent<bot>().boss = true;
                }
                else
                {
                   
                    // The bound is inclusive, so a wave count of 4 spawns 5 bots, numbered 0 to 4.
                    for (var i = 0; i <= lvl[count].count; i++)
                    {
                        GameObject obj = lvl[count].obj;
                        GameObject gi = Instantiate(obj, transform.position, Quaternion.identity);
                        gi.GetComponent<bot>().life = lvl[count].life;
                        gi.GetComponent<bot>().follow = go.transform;
                        gi.GetComponent<bot>().iam = i;
                    }
                }
            }
        }
    }
    void Update()
    {
      
    }
    [Serializable]
    public class niveau
    {
        public GameObject spawn;
        public GameObject obj;
        public float time;
        public int life;
        public int count;
        public float speed;
        public bool boss;
    }
}

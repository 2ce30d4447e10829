/*
 * Rebuilds the wave list of another Level the same way Level.go does, but with count waves and a
 * base life of 1; count must be at least 1 and the three prefab lists non-empty.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Level_Generateur : MonoBehaviour
{
    public Level lvl;
    public List<GameObject> Spawn;
    public List<GameObject> obj;
    public List<GameObject> Obj_boss;
    public int count;
    public Vector2 vlife;
    public Vector2 vcount;
    public void go()
    {
         lvl.lvl.Clear();
        float lva = UnityEngine.Random.Range(1, 3);
        int lastboss = 0;
        for (int i = 0; i < count; i++)
        {
            lvl.lvl.Add(new Level.niveau());
            lvl.lvl[i].spawn = Spawn[UnityEngine.Random.Range(0, Spawn.Count)];
            lvl.lvl[i].obj = obj[UnityEngine.Random.Range(0, obj.Count)];
            lvl.lvl[i].time = lva;
            lvl.lvl[i].speed = UnityEngine.Random.Range(4, 8);
            // Range(1, 1) returns 1, so each wave has life 1 and the boss wave, doubled below, has
            // 2.
            lvl.lvl[i].life = UnityEngine.Random.Range(1, 1);
            lvl.lvl[i].count = UnityEngine.Random.Range(i, i * 2) + 1;
            lva += UnityEngine.Random.Range(1, 3);
            lastboss = i;
        }
        lvl.lvl[lastboss].boss = true;
        lvl.lvl[lastboss].obj = Obj_boss[UnityEngine.Random.Range(0, Obj_boss.Count)];
        lvl.lvl[lastboss].life *= 2;
       
    }
    
    void Start()
    {
    }
    void Update()
    {
      
    }
}

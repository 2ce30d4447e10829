/*
 * Periodically fills tagged spawn points near the player with random prefabs. Start seeds Unity's
 * random generator with the level number and calls Refresh after 3 seconds; Refresh collects
 * "Respawn"-tagged objects and runs route, which then schedules the next Refresh 20 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Ginstance : MonoBehaviour
{
    public GameObject[] glist;
    public GameObject[] pos;
    private List<GameObject> create = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        
        Random.InitState(manage.me.inlevel);
        Invoke("Refresh", 3);
    }

    public void Refresh()
    {
        pos = GameObject.FindGameObjectsWithTag("Respawn");
        StartCoroutine("route");
    }

    public IEnumerator route()
    {
        int pl = pos.Length;
        Vector3 player_position = easy.me.iam.transform.position;
        for (int i = pl-1; i >= 0; i--)
        {
            if (pos[i].transform.childCount == 0 && Vector3.Distance(pos[i].transform.position,player_position)<600)
            {
                create.Add(Instantiate(glist[Random.Range(0, glist.Length)], pos[i].transform) as GameObject);
                // Retagging the point to "Box" drops it from the next FindGameObjectsWithTag
                // search, so each point is filled once.
                pos[i].tag = "Box";
                    yield return new WaitForEndOfFrame();
            }
            
        }
        Invoke("Refresh", 20);

    }

    // Update is called once per frame
    void Update()
    {
    }
}

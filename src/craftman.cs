/*
 * Builds one recipe per cake sprite by cloning the template button under this transform. Each
 * clone gets four sweet numbers from 0 to 59, each needing 1 to 6 units. A fixed seed makes the
 * recipes the same on every run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

public class craftman : MonoBehaviour {

    public Sprite[] gateau;
    public Sprite[] bonbon;

    public List<craft> allcraft = new List<craft>();

    public Button bt;

    public void refresh()
    {
        Debug.Log("Refresh Craft Man");
        foreach (var item in allcraft)
        {
           
            item.Refresh();
        }

    }

    void Start () {

        // Fixes the seed so the random recipes repeat from run to run.
        Random.InitState(0);


        int i = 0;
        foreach (var item in gateau)
        {
           
            var go = Instantiate(bt.gameObject,transform);
            go.SetActive(true);

            var c = go.GetComponent<craft>();


            c.gateau.sprite = gateau[i];
            allcraft.Add(c);

            c.iam = i;

            // Integer Range excludes the upper bound, giving 0 to 59, so ineed and bonbon need at
            // least 60 entries.
            int a = Random.Range(0, 60);
            int b = Random.Range(0, 60);
            int d = Random.Range(0, 60);
            int e = Random.Range(0, 60);

            // If two draws give the same sweet, the later quantity replaces the earlier one, and
            // two slots show the same sweet.
            c.ineed[a] = Random.Range(1, 7);
            c.ineed[b] = Random.Range(1, 7);
            c.ineed[d] = Random.Range(1, 7);
            c.ineed[e] = Random.Range(1, 7);

            c.bonbon1.sprite = bonbon[a];
            c.bonbon2.sprite = bonbon[b];
            c.bonbon3.sprite = bonbon[d];
            c.bonbon4.sprite = bonbon[e];

            c.need1 = a;
            c.need2 = b;
            c.need3 = d;
            c.need4 = e;



            i++;

        }

    }

    public void OnEnable()
    {
        // On the first enable this runs before Start, so only recipes already in the list are
        // refreshed.
        refresh();
    }

    void Update () {
	
	}
}

/*
 * Builds a button panel for one category of SimCraft prefabs, type 0 to 3 meaning house, man,
 * woman, car. Start creates a button per prefab, files it in all by the prefab's Unique id and
 * wires it to set SimCraft's selection; refresh, run after Start and on every later enable, shows
 * only buttons whose igot count is not zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SimTab : MonoBehaviour {
    public GameObject obj;
    public int type;
    /// <summary>
    /// One entry per Unique id, padded to 500 in Start, so ids must be below 500.
    /// </summary>
    public List<GameObject> all = new List<GameObject>();
    public bool ini;
    void Start()
    {
        for (int i = 0; i < 500; i++)
        {
            all.Add(null);
        }


        List<GameObject> tab = null;

        if (type == 0)
        {
            tab = SimCraft.me.House;
        }

        if (type == 1)
        {
            tab = SimCraft.me.Man;
        }

        if (type == 2)
        {
            tab = SimCraft.me.Woman;
        }

        if (type == 3)
        {
            tab = SimCraft.me.Car;
        }

        int iam_cound = 0;
        for (int i = 0; i < tab.Count; i++)
        {
            GameObject g = tab[i];
            // The loop variable is copied so each click handler keeps its own index instead of
            // sharing i.
            int gg = i;
            GameObject g_2 = Instantiate(obj, transform);
            g_2.name = gg.ToString();
            g_2.GetComponentInChildren<Button>().GetComponent<Image>().sprite = g.GetComponent<Loot>().stat.icon;
            all[int.Parse(g.GetComponent<Loot>().stat.Unique)] = g_2;

            g_2.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                SimCraft.me.Select = g;
                SimCraft.me.Select_type = type;
                SimCraft.me.select_iam = gg;
                SimCraft.me.loot = g.GetComponent<Loot>();
                SimCraft.me.change_selection();
            });
        }

        ini = true;
        refresh();
    }

    /// <summary>
    /// The first enable comes before Start builds the buttons, so refresh waits for ini.
    /// </summary>
    public void OnEnable()
    {
        if (ini)
        {
            refresh();
        }
    }

    public void refresh()
    {
        int count = all.Count;

        for (int i = 0; i < count; i++)
        {
            if (all[i] != null)
            {
                if (SimCraft.me.igot[i] != 0)
                {
                    all[i].SetActive(true);
                }
                else
                {
                    all[i].SetActive(false);
                }

            }
        }
    }

    void Update()
    {

    }
}

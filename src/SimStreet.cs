/*
 * Holds one street plot with four slots, house, man, woman and car, each saved as an index into
 * the matching SimCraft prefab list, with -1 for empty. Start reads the indices and marriage flag
 * from keys tied to the street's position, and Create instantiates them under the children house,
 * H, F and cars. Each year SimCraft calls Anner to age the occupants and collect income, then
 * Save. Every frame Update sets the terrain, collider and occupant visibility by whether this
 * street is the selected one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SimStreet : MonoBehaviour {
    public string StringPos;
    public int iam;

    public int House = -1;
    public int Man = -1;
    public int Woman = -1;
    public int Cars = -1;

    /// <summary>
    /// Live instances of the slots; Buy and Create replace them and Anner destroys them at the end
    /// of their life.
    /// </summary>
    public GameObject obj_House;
    public GameObject obj_Man;
    public GameObject obj_Woman;
    public GameObject obj_Cars;

    public bool Mariage;
    public GameObject Terrain;

    public Collider col;
    public bool select;
    void Start()
    {
        // The save-key suffix comes from the street's world position, x and z each truncated, so
        // moving a street in the scene makes it lose its saved contents.
        StringPos = (int)transform.position.x + "_" + (int)transform.position.z;

        if (ES2.Exists("House" + StringPos))
        {
            House = ES2.Load<int>("House" + StringPos);
        }

        if (ES2.Exists("Man" + StringPos))
        {
            Man = ES2.Load<int>("Man" + StringPos);
        }
        if (ES2.Exists("Woman" + StringPos))
        {
            Woman = ES2.Load<int>("Woman" + StringPos);
        }

        if (ES2.Exists("Cars" + StringPos))
        {
            Cars = ES2.Load<int>("Cars" + StringPos);
        }

        if (ES2.Exists("Mariage" + StringPos))
        {
            Mariage = ES2.Load<bool>("Mariage" + StringPos);
        }

        Create();
    }

    /// <summary>
    /// Ages each occupant one year and adds its income to SimCraft's totals; an occupant whose life
    /// reaches max_life is removed and counted as a death.
    /// </summary>
    public void Anner()
    {
        List<GameObject> a = new List<GameObject>();
        a.Add(obj_House);
        a.Add(obj_Man);
        a.Add(obj_Woman);
        a.Add(obj_Cars);

        // Global bonus as a multiplier: Global_Stat.atk 50 gives 1.5, so an occupant with atk 10
        // adds 15 money; only this factor enters the income.
        float g_a = manage.me.Global_Stat.atk / 100f + 1f;
        float g_m = manage.me.Global_Stat.mtk / 100f + 1f;
        float g_d = manage.me.Global_Stat.def / 100f + 1f;
        float g_c = manage.me.Global_Stat.critique / 100f + 1f;
        if (obj_House != null)
        {
            // Inactive objects are included because man, woman and car stay hidden while the
            // street is not selected.
            var obj = obj_House.GetComponentInChildren<Loot>(true);
            obj.stat.life++;
            // Example: max_life 3 and life 2 before the call: life becomes 3, the index becomes -1
            // so the next Save empties the slot, and the object is destroyed.
            if (obj.stat.life >= obj.stat.max_life)
            {
                House = -1;
                Destroy(obj_House);
                SimCraft.me.info_mort += 1;
            }

            // A dying occupant still pays this year; Destroy takes effect at the end of the frame,
            // so obj can still be read.
            SimCraft.me.info_momoney += (int)(obj.stat.atk * g_a);
        }
        if (obj_Man != null)
        {
            var obj = obj_Man.GetComponentInChildren<Loot>(true);
            obj.stat.life++;
            if (obj.stat.life >= obj.stat.max_life)
            {
                Man = -1;
                Destroy(obj_Man);
                SimCraft.me.info_mort += 1;
            }

            SimCraft.me.info_momoney += (int)(obj.stat.atk * g_a);
        }
        if (obj_Woman != null)
        {
            var obj = obj_Woman.GetComponentInChildren<Loot>(true);
            obj.stat.life++;
            if (obj.stat.life >= obj.stat.max_life)
            {
                Woman = -1;
                Destroy(obj_Woman);
                SimCraft.me.info_mort += 1;
            }

            SimCraft.me.info_momoney += (int)(obj.stat.atk * g_a);
        }
        if (obj_Cars != null)
        {
            var obj = obj_Cars.GetComponentInChildren<Loot>(true);
            obj.stat.life++;
            if (obj.stat.life >= obj.stat.max_life)
            {
                Cars = -1;
                Destroy(obj_Cars);
                SimCraft.me.info_mort += 1;
            }

            SimCraft.me.info_momoney += (int)(obj.stat.atk * g_a);
        }

    }
    /// <summary>
    /// Rebuilds instances from the indices, destroying any existing one first; man, woman and car
    /// start hidden until the street is selected, while the house stays visible.
    /// </summary>
    public void Create()
    {
        if (House != -1)
        {
            if (obj_House != null)
            {
                Destroy(obj_House);
            }
            obj_House = Instantiate(SimCraft.me.House[House], transform.Find("house"));
        }
        if (Man != -1)
        {
            if (obj_Man != null)
            {
                Destroy(obj_Man);
            }
            obj_Man = Instantiate(SimCraft.me.Man[Man], transform.Find("H"));
            obj_Man.SetActive(false);

        }
        if (Woman != -1)
        {
            if (obj_Woman != null)
            {
                Destroy(obj_Woman);
            }
            obj_Woman = Instantiate(SimCraft.me.Woman[Woman], transform.Find("F"));
            obj_Woman.SetActive(false);

        }
        if (Cars != -1)
        {
            if (obj_Cars != null)
            {
                Destroy(obj_Cars);
            }
            obj_Cars = Instantiate(SimCraft.me.Car[Cars], transform.Find("cars"));
            obj_Cars.SetActive(false);

        }
    }

    /// <summary>
    /// Writes the indices and marriage flag under the same position-based keys Start reads.
    /// </summary>
    public void Save()
    {
        ES2.Save(House, "House" + StringPos);
        ES2.Save(Man, "Man" + StringPos);
        ES2.Save(Woman, "Woman" + StringPos);
        ES2.Save(Cars, "Cars" + StringPos);

        ES2.Save(Mariage, "Mariage" + StringPos);
    }
    // Update is called once per frame
    void Update()
    {
        // Keeps last frame's selection so visibility changes only when the selection does.
        bool b = select;

        Terrain.SetActive(true);

        // The bare terrain shows only on an empty street that is not selected.
        if (obj_House != null || obj_Man != null || obj_Cars != null || obj_Woman != null)
        {
            Terrain.SetActive(false);
        }
        else if (SimCraft.me.street[SimCraft.me.select_Street] == this)
        {
            Terrain.SetActive(false);
        }
        else
        {
            Terrain.SetActive(true);
        }
        // The selected street's collider is off so clicks reach the objects on it; other streets
        // keep theirs so a click can select them.
        if (SimCraft.me.street[SimCraft.me.select_Street] == this)
        {
            select = true;
            col.enabled = false;

            // The marriage button appears only with both man and woman present and no marriage
            // yet.
            if (Mariage == false && obj_Man != null && obj_Woman != null)
            {
                SimCraft.me.obj_button_Mariage.gameObject.SetActive(true);
            }
        }
        else
        {
            select = false;
            col.enabled = true;
        }


        if (b != select)
        {
            if (obj_Cars != null)
                obj_Cars.SetActive(select);
            if (obj_Man != null)
                obj_Man.SetActive(select);
            if (obj_Woman != null)
                obj_Woman.SetActive(select);
        }
    }
}

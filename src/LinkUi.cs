/*
 * Keeps a singleton that switches groups of UI objects on and off. Start flattens every masque
 * group into all, so mask_all and mask_this can hide everything at once. It then calls ByMod,
 * which turns on the coop or ffa objects for the chosen game mode. The other methods show, hide or
 * toggle one group by index. mask_active and mask_hide record that index in last_mask so last can
 * restore it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Masque.
/// hide without self mask
/// </summary>
public class LinkUi : MonoBehaviour {

    [System.Serializable]
    public class control
    {
           public List<GameObject> list;
    }

    /// <summary>
    /// Set in Awake, so other scripts can use LinkUi.me from their Start calls onward; a later
    /// instance replaces it.
    /// </summary>
    public static LinkUi me{ get; private set; }

    public int last_mask;
    public List<GameObject> coop;
    public List<GameObject> ffa;
    public List<GameObject> climb;
    public List<string> help;
    /// <summary>
    /// Each entry is one group addressed by its index t; an index outside the list throws.
    /// </summary>
    public List<control> masque;
    public List<GameObject> all;
    // Use this for initialization
    void Awake()
    {
        me = this;
    }

    public void last()
    {
        mask_all();
        foreach (var aux in masque[last_mask].list)
        {
            // if (aux) uses Unity's overloaded bool test, skipping entries left empty or
            // destroyed.
            if (aux)
            {

                aux.SetActive(true);

            }
        }

    }
    void Start()
    {

        all.Clear();
        for (int i = 0; i < masque.Count; i++)
        {
            all.AddRange(masque[i].list);
        }
        ByMod();
    }
    public void Random_Mask()
    {
        mask_all();
        mask_active(Random.Range(0, masque.Count));
    }

    public void ByMod()
    {
        if (manage.me.opt_mode == Mode_de_jeu.Cooperation)
        {
            for (int i = 0; i < coop.Count; i++)
            {
                if(coop[i]!=null)
                coop[i].SetActive(true);
            }
        }
        if(manage.me.opt_mode==Mode_de_jeu.Ffa)
        {
            for (int i = 0; i < ffa.Count; i++)
            {
                if (ffa[i] != null)
                    ffa[i].SetActive(true);
            }
        }

    }
    public void mask_all()
    {
        foreach (var aux in all)
        {
            if (aux)
            {

                aux.SetActive(false);

            }
        }
    }
    public void mask_inverse(int t)
    {
        foreach (var aux in masque[t].list)
        {
            if (aux)
            {

                // Flips each member on its own, so a group with mixed states stays mixed, just
                // reversed.
                aux.SetActive(!aux.activeSelf);

            }
        }
    }
    public void mask_hide(int t)
    {
        last_mask = t;
        foreach (var aux in masque[t].list)
        {
            if (aux)
            {

                aux.SetActive(false);

            }
        }
    }
    public void mask_this(int t)
    {
        foreach (var aux in all)
        {
            if (aux)
            {

                aux.SetActive(false);

            }
        }

        foreach (var aux in masque[t].list)
        {
            if (aux)
            {

                aux.SetActive(true);

            }
        }
    }
    public void mask_active(int t)
    {
        last_mask = t;
        foreach (var aux in masque[t].list)
        {
            if (aux)
            {

                aux.SetActive(true);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}

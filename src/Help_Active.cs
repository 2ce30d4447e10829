/*
 * Holds a mode and two ids that other objects set by message, such as Set_iam from
 * ChangeLook.set_mask; in GameEnd mode it hides its object and removes itself once
 * easy.me.isfinish turns true.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Help_Active : MonoBehaviour
{
    [SerializeField]
    public enum Do
    {
        Money,
        Gemme,
        Dollar,
        Igot,
        GameEnd,
        GameStart
    }
    public bool active;
    public Do doo;
    public bool its;
    public int iam;
    public int type;
    public bouton bt;
    public void Set_iam(int m)
    {
        iam = m;
    }
    public void Set_type(int t)
    {
        type = t;
    }
    void Awake()
    {

    }
    public int calcul()
    {
        return 0;
    }
    void Update()
    {
        bool hey = its;
        if (doo == Do.Money)
        {
        }
        if (doo == Do.Gemme)
        {
        }
        if (doo == Do.Dollar)
        {
        }
        if (doo == Do.GameEnd)
        {
            if (easy.me.isfinish)
            {
                gameObject.SetActive(false);
                // Removing the component stops further Update calls even if the object is later
                // reactivated.
                Destroy(this);
            }

        }
        if (doo == Do.GameStart)
        {

        }
    }
}

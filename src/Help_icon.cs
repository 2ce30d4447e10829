/*
 * Keeps an Image in step with game state, refreshing every 0.1 s from Start. With a take_info
 * stat, it either tints the image by the stat's rarity (Coloriage) or shows the stat's icon. Then,
 * depending on doo, it may replace the sprite with the selected character, weapon, car, language
 * flag or level from manage.me, and stores that index in iam.
 */
using UnityEngine;
using UnityEngine.UI;

public class Help_icon : MonoBehaviour
{
    public Do doo;

    public Image img;

    public int iam;

    [Header("STAT")]
    public Take_Stat take_info;

    public bool Coloriage;
    [SerializeField]
    public enum Do
    {
        nothing,
        perso,
        weapon,
        car,
        langue,
        level
    }

    /// <summary>
    /// Refresh overwrites iam for perso, weapon, car, langue and level, so a value set here lasts
    /// only when doo is nothing.
    /// </summary>
    public void Set_iam(int i)
    {
        iam = i;
    }

    void Start()
    {
        img = gameObject.GetComponent<Image>();
        Refresh();

        InvokeRepeating("Refresh",0.1f, 0.1f);
    }

    public void Refresh()
    {
        if (Coloriage)
        {
            if (Stat.get_info(take_info) != null)
            {
                var c = Helpme.epicolor(Stat.get_info(take_info).rare);
                img.color = c;
            }
        }
        else
        {
            if (Stat.get_info(take_info) != null)
            {
                img.sprite = Stat.get_info(take_info).icon;
            }
        }

        // These checks run after the stat block, so when both apply the doo sprite wins.
        if (doo == Do.perso)
        {
            iam = manage.me.inperso;
            img.sprite = manage.me.perso[iam].texture_sprite;
        }
        if (doo == Do.weapon)
        {
            iam = manage.me.inweapon;
            img.sprite = manage.me.weapon[iam].texture_sprite;
        }
        if (doo == Do.car)
        {
            iam = manage.me.incar;
            img.sprite = manage.me.car[iam].texture_sprite;
        }
        if (doo == Do.langue)
        {
            iam = (int)manage.me.opt_langue;
            Debug.Log("Iam" + iam);
            img.sprite = manage.me.flag[iam];
        }
        if (doo == Do.level)
        {
            iam = manage.me.inlevel;
            img.sprite = manage.me.Map[iam].sprite;
        }
    }
    void Update()
    {

    }
}

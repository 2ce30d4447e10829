/*
 * Refreshes a UI Text every 0.15 seconds with a game value picked by doo, read from the manage.me
 * and easy.me singletons. The value is wrapped in str_before and str_after. With instantaner set,
 * numeric changes are instead counted toward the new value a step per refresh. The text is
 * rewritten only when the value differs from last.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Txt_Help_gui : MonoBehaviour
{
    [SerializeField]
    public enum Do
    {
        nothing = 0,
        basic,
        Money,
        best_score,
        cost_car,
        cost_perso,
        cost_weapon,
        score,
        score_distance,
        life,
        info,
        combo,
        time,
        name_perso,
        name_car,
        name_weapon,
        level_perso,
        level_car,
        level_weapon,
        perso_atk,
        perso_def,
        perso_speed,
        perso_nitro,
        car_atk,
        car_def,
        car_speed,
        car_nitro,
        weapon_atk,
        weapon_def,
        weapon_speed,
        weapon_nitro,
        ilvl,
        ggatk,
        ggdef,
        ggmatk,
        inlvl,
        gold_bonus,
        Gminfo,
        Gmconsol,
        dps,
        GmLife,
        Gemme,
        booslife,
        wood,
        food,
        iam_score,
    }

    public Do doo;
    public Text txt;
    public string str_before;
    public string str_after;
    public bool use_special_string;
    public bool use_convert_string_to_BAR;
    public bool instantaner;
    /// <summary>
    /// Index into easy.me.inpot for the iam_score mode.
    /// </summary>
    public int iam;
    /// <summary>
    /// Active state forced on the object each refresh once easy.me reports the game finished.
    /// </summary>
    public bool active_at_end = true;
    /// <summary>
    /// Raw value last written, without prefix or suffix, so it can be parsed back as a number.
    /// </summary>
    public string last;

    private void Start()
    {
        txt = GetComponent<Text>();
        // The method is found by its name, first called after 0.15 seconds and then every 0.15
        // seconds.
        InvokeRepeating("UpdateMe", 0.15f, 0.15f);
    }

    public void after()
    {
    }

    private void UpdateMe()
    {
        string txtme = string.Empty;
        if (easy.me != null && easy.me.isfinish)
        {
            gameObject.SetActive(active_at_end);
        }

        if (doo == Do.Money)
        {
            txtme = manage.me.money.ToString();
        }
        else if (doo == Do.cost_car)
        {
        }
        else if (doo == Do.cost_perso)
        {
        }
        else if (doo == Do.cost_weapon)
        {
        }
        else if (doo == Do.wood)
        {
            txtme = manage.me.wood.ToString();
        }
        else if (doo == Do.food)
        {
        }
        else if (doo == Do.basic)
        {
            txtme = string.Empty;
        }
        else if (doo == Do.score)
        {
            // A zero score shows as an empty text rather than "0".
            if (easy.me.score != 0)
            {
                txtme = easy.me.score.ToString();
            }
            else
            {
                txtme = string.Empty;
            }
        }
        else if (doo == Do.score_distance)
        {
        }
        else if (doo == Do.life)
        {
            // Without a player script the text stays empty.
            if (easy.me.scriptplayer != null)
            {
                txtme = easy.me.scriptplayer.stat.life.ToString();
            }
        }
        else if (doo == Do.combo)
        {
            if (easy.me.combo != 0)
            {
                txtme = easy.me.combo.ToString();
            }
            else
            {
                txtme = string.Empty;
            }
        }
        else if (doo == Do.info)
        {
            if (easy.me != null)
            {
                // The text stays empty here; only the delayed empty after call is scheduled, and
                // never twice at once.
                if (!IsInvoking("after"))
                {
                    Invoke("after", 0.75f);
                }
            }
        }
        else if (doo == Do.time)
        {
            // The hour is not zero-padded, the minute is, so 9:05 shows as "9:05".
            txtme = DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString("00");
        }
        else if (doo == Do.name_perso)
        {
            // The three name modes index the owned lists by the currently selected entry.
            txtme = manage.me.perso[manage.me.inperso].name.ToString();
        }
        else if (doo == Do.name_car)
        {
            txtme = manage.me.car[manage.me.incar].name.ToString();
        }
        else if (doo == Do.name_weapon)
        {
            txtme = manage.me.weapon[manage.me.inweapon].name.ToString();
        }
        else if (doo == Do.level_perso)
        {
        }
        else if (doo == Do.ilvl)
        {
            txtme = manage.me.ilvl.ToString();
        }
        else if (doo == Do.ggatk)
        {
        }
        else if (doo == Do.ggdef)
        {
        }
        else if (doo == Do.ggmatk)
        {
        }
        else if (doo == Do.inlvl)
        {
            txtme = manage.me.inlevel.ToString();
        }
        else if (doo == Do.GmLife)
        {
        }
        else if (doo == Do.perso_atk)
        {
        }
        else if (doo == Do.perso_def)
        {
        }
        else if (doo == Do.perso_speed)
        {
        }
        else if (doo == Do.perso_nitro)
        {
        }
        else if (doo == Do.car_atk)
        {
        }
        else if (doo == Do.car_def)
        {
        }
        else if (doo == Do.car_nitro)
        {
        }
        else if (doo == Do.car_speed)
        {
        }
        else if (doo == Do.weapon_atk)
        {
        }
        else if (doo == Do.weapon_def)
        {
        }
        else if (doo == Do.weapon_nitro)
        {
        }
        else if (doo == Do.weapon_speed)
        {
        }
        else if (doo == Do.gold_bonus)
        {
        }
        else if (doo == Do.Gminfo)
        {
        }
        else if (doo == Do.Gemme)
        {
        }
        else if (doo == Do.Gmconsol)
        {
        }
        else if (doo == Do.dps)
        {
        }
        else if (doo == Do.booslife)
        {
            if (easy.me.scriptboss != null)
            {
                txtme = easy.me.scriptboss.stat.life.ToString();
            }
        }
        else if (doo == Do.iam_score)
        {
            // Reads the score of the entry chosen by iam.
            txtme = easy.me.inpot[iam].score.ToString();
        }
        else if (doo == Do.nothing)
        {
        }

        // An unchanged value costs nothing: no text is written.
        if (last != txtme)
        {
            // This path parses both strings as integers, so it only suits numeric modes; a first
            // or an empty value is shown at once by the other path, a non-numeric one throws.
            if (instantaner && !string.IsNullOrEmpty(last) && txtme != string.Empty)
            {
                // last is the shown number; one branch steps it toward txtme per update, by 10
                // while it is more than 10 away, then by 1.
                if (int.Parse(last) > (int.Parse(txtme) + 10))
                {
                    // Counted values are written bare, without str_before and str_after.
                    txt.text = (int.Parse(last) - 10).ToString();
                    last = txt.text;
                }
                else if (int.Parse(last) < (int.Parse(txtme) - 10))
                {
                    txt.text = (int.Parse(last) + 10).ToString();
                    last = txt.text;
                }
                else if (int.Parse(last) > int.Parse(txtme))
                {
                    txt.text = (int.Parse(last) - 1).ToString();
                    last = txt.text;
                }
                else if (int.Parse(last) < int.Parse(txtme))
                {
                    txt.text = (int.Parse(last) + 1).ToString();
                    last = txt.text;
                }
            }
            else
            {
                string __1 = txtme;
                if (use_special_string)
                {
                    float value = 0f;
                    float.TryParse(txtme, out value);
                }

                // last keeps the undecorated value so the counting path can parse it next time.
                txt.text = str_before + __1 + str_after;
                last = txtme;
            }
        }
    }
}

/*
 * A UI Text that redraws every 0.1 seconds from one value source. The source is chosen by the
 * first set field in a fixed order: options, level, info_txt, stat selector, tag count, then
 * fake_need. The value can be compacted with Helpme.Kstring, wrapped in green rich text, and
 * placed between base_text and next_text.
 */
using UnityEngine;
using UnityEngine.UI;

public class helptxt : MonoBehaviour
{
    [SerializeField]
    public enum Info_txt {
        nothing,
        score,
        money,
        ilvl,
        stone,
        wood
    }
    [SerializeField]
    public enum get_txt {
        nothing,
        mode_de_jeu,
        difficulty,
        langue,
        quality,
        level,
    }

    private Text txt;

    public int iam;

    public bool Use_Special_String;


    public get_txt getxt;
    public Info_txt info_txt;

    [Header("STAT")]
    public Take_Stat take_info;
    public Show_Stat show_info;


    public int mod;

    public bool Keep_base;
    public string base_text;
    public string next_text;

    public bool Use_Color;

    public bool translate = true;
    public int Fake_Need = -1;

    public Tagg mytag;

    public void Set_iam(int b) {
        iam = b;
    }

    void Start()
    {

        txt = GetComponent<Text>();

        if (Keep_base) {
            // The text present at Start becomes the fixed prefix, and Refresh appends the value to
            // it each time.
            base_text = txt.text;
        }

        if (Use_Color) {
            txt.supportRichText = true;
        }

        if (translate) {
            if (gameObject.GetComponent<Translate>() != null) {
                gameObject.GetComponent<Translate>().tranlate();
            }
        }

    InvokeRepeating("Refresh",0.1f,0.1f);
    }


    public void Modi(ref int gg) {
        gg += mod;
        mod = 0;
    }


    /// <summary>
    /// The checks run in priority order, so a set getxt hides info_txt, take_info and the later
    /// sources. With nothing set, the result is an empty string.
    /// </summary>
    public object got_option_txt() {
        if (getxt == get_txt.nothing){}
        else {
        if (getxt == get_txt.difficulty) {
            return manage.me.opt_difficulty;
        }
        if (getxt == get_txt.mode_de_jeu) {
            return manage.me.opt_mode;
        }
        if (getxt == get_txt.langue) {
            return manage.me.opt_langue;
        }
        if (getxt == get_txt.quality) {
            return manage.me.opt_quality;
        }
        }

        if (getxt == get_txt.level) {
            return manage.me.inlevel;
        }

        if (info_txt == Info_txt.ilvl) {
            return manage.me.ilvl;
        }

        if (info_txt == Info_txt.score) {
            return easy.me.score;
        }

        if (info_txt == Info_txt.wood) {
            return manage.me.wood;
        }
        if (info_txt == Info_txt.stone) {
            return manage.me.stone;
        }

        if (info_txt == Info_txt.money) {
                        return manage.me.money;
        }

        if (take_info != Take_Stat.nothing) {
            // Called with the default mod of 0, so the mod field here does not alter the stat.
            return Stat.Get_Stat(show_info,take_info);
        }
        if (mytag != Tagg.Default) {
            return GameObject.FindGameObjectsWithTag(mytag.ToString()).Length.ToString();
        }

        if (Fake_Need != -1) {
            return manage.me.fake_need[Fake_Need];
        }

        return string.Empty;
    }




    public void Refresh()
    {

        string ov = txt.text;
        object how = got_option_txt();

        // A null value, as from an unresolved stat, leaves the previous text on screen.
        if (how == null) {
            return;
        }
      
        string component = string.Empty;

        if (Use_Special_String) {
          // float.Parse needs numeric text, so an enum name or the empty fallback throws here. A
          // money value of 12500 renders as "12.5 K".
          component = Helpme.Kstring(float.Parse((how.ToString())));
        }
        else {
            component = how.ToString();
        }

        string keep = component;
       
        if (Use_Color) {

           keep = "<color=green>";
           keep += component;
           keep += "</color>";

        }




         // For example, "Gold: " + "<color=green>12.5 K</color>" + next_text.
         txt.text = base_text + keep + next_text;




    }
}

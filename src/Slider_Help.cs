/*
 * Binds a UI Slider to a game value chosen by doo. OnEnable finds the slider and its fill image
 * and starts a repeating UpdateMe. UpdateMe copies the player's or boss's life or mana, the parent
 * info's life, or the wood count into the slider and records the result in value. Each frame,
 * Update moves the slider one unit toward value and colors the fill from Grad on a 0 to 100 scale.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class Slider_Help : MonoBehaviour
{
    public Do doo;

    public Slider slide;
    public string str;

    public int value;

    public Image Img;

    public Image fill;
    public Gradient Grad;

    info inf;

    [SerializeField]
    public enum Do
    {
        car_atk,
        car_def,
        car_speed,
        car_nitro,
        slider_life,

        player_life,
        boss_life,
        easy_life,
        energie,
        perso_atk,
        perso_def,
        perso_speed,
        perso_nitro,
        perso_lvl,
        perso_best,
        manageLife,

        boss_energie,

        info,

        wood,food
    }
    public float max = -1;
    public float Update_Speed = 0.1f;

    public void set_iam()
    {

    }


    IEnumerator Start()
    {
        if (doo == Do.info)
        {
            // In info mode, UpdateMe reads inf.stat without a check, so an info component must
            // exist under this root.
            inf = transform.root.GetComponentInChildren<info>();
        }

        yield return new WaitForSeconds(0.1f);
    }

    public void OnEnable()
    {
        slide = gameObject.GetComponent<Slider>();
        fill = slide.fillRect.GetComponent<Image>();

        InvokeRepeating("UpdateMe", Update_Speed, Update_Speed);
    }

    void UpdateMe()
    {
        int hp = value;

        if (doo == Do.player_life)
        {
            if (easy.me.scriptplayer != null)
            {
                float fv = easy.me.scriptplayer.stat.life;

                // maxValue only grows, so it settles at the highest life seen: life 120 then 80
                // leaves max 120 and the bar at two thirds.
                if (slide.maxValue < fv)
                {
                    slide.maxValue = fv;
                }

                value = (int)fv;
    

                slide.value = value;
            }
        }

        if (doo == Do.boss_life)
        {
            if (easy.me.boss != null)
            {
                float fv = easy.me.scriptboss.stat.life;

                if (slide.maxValue < fv)
                {
                    slide.maxValue = fv;
                }

                value = (int)fv;
                slide.value = value;
            }
        }

        if (doo == Do.energie)
        {
            if (easy.me.scriptplayer != null)
            {
                slide.value = easy.me.scriptplayer.stat.mana;
            }
        }

        if (doo == Do.boss_energie)
        {
            if (easy.me.scriptboss != null)
            {
                slide.value = easy.me.scriptboss.stat.mana;
            }
        }

        if (doo == Do.info)
        {
            slide.value = inf.stat.life;
        }

        if(doo == Do.wood)
        {
            slide.value = manage.me.wood;
        }

        // Records the slider's value here, so check_value has no gap to close until value is
        // changed elsewhere.
        value = (int)slide.value;
    }

    /// <summary>
    /// Steps by check only when the gap is larger than check. With check 1, slider 5 and value 8,
    /// the slider goes to 6, then 7, then stops, because 7 is within 1 of 8.
    /// </summary>
    public void check_value(int check)
    {
        if((int)slide.value != value)
        {
            if(slide.value < value - check)
            {
                slide.value += check;
            }
            else if (slide.value > value + check)
            {
                slide.value -= check;
            }
        }
    }

    public void Update()
    {
        check_value(1);

        // Divides by 100, so the gradient spans 0 to 100 whatever maxValue is.
        fill.color = Grad.Evaluate(slide.value/100);
    }
}

/*
 * Runs the end-of-game screen. Start can hide every other Canvas, shows the score and previous
 * best and hides all Perso objects; it then grants experience, records a new best, pays rewards
 * and saves. grow_slider animates the experience bar one point at a time and sets ready when done,
 * and Restart, Quit and Next_level do nothing until then. Restart and Quit go through After, which
 * shows Loading, waits 2.5 seconds and then loads a scene. For Restart with Restart_Level off,
 * After instead calls Continue, which brings the hidden canvases back and removes this screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Events;
using System.Linq;
public class ending : MonoBehaviour
{
    int old_xp;
    #region Ecran end perso
    [Header("action")]
    public bool show_level;
    public bool hide_canvas;
    public bool ready;
    public Slider slide_lvl;
    public Text txt_lvl;
    public Text txt_info;
    public GameObject[] unhide_after;
    #endregion


    [Header("Bonus")]
    public bool convert_score_to_money;
    public int Money;
    public int wood;
    public int stone;
    

    #region Win MENU
    public Transform win_menu;
    public Image win_icon;
    #endregion

     


    public GameObject[] hide_on_load;


    IEnumerator Start()
    {
        if(hide_canvas)
        {
            Canva = new List<Canvas>(FindObjectsOfType<Canvas>());
            // Leaves out a Canvas on this same object so the end screen stays visible; the list is
            // kept so Continue can re-enable the rest.
            Canva = Canva.Where(EnemyChar => EnemyChar.gameObject != this.gameObject).ToList();
            foreach (var item in Canva)
            {
                item.gameObject.SetActive(false);
            }    
        }   
        
        // Read before the record is updated further down, so Best shows the score to beat, not
        // this run's.
        var best_score = manage.me.lvl[manage.me.inlevel];
        txt_lvl.text = "GOOD GAME \n LEVEL : "+ manage.me.ilvl.ToString();
        var info_txt = "GOOD GAME ";

        if(show_level)
            info_txt +="\n" +"\n"+ " LEVEL : "+ manage.me.inlevel.ToString();


        info_txt +="\n"+"\n"+" Score : "+ easy.me.score.ToString();
        info_txt +="\n"+"\n"+" Best : "+ best_score.ToString();

        txt_info.text = info_txt;
        foreach (var item in FindObjectsOfType<Perso>())
        {
            item.gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(0.42f);

        
        foreach (var item in unhide_after)
        {
            item.gameObject.SetActive(true);
        }


        old_xp = manage.me.Xp;
        // Integer division: at ilvl 12 the divisor is 12/5 = 2, giving 250 to 499 XP. Below level
        // 10 the divisor is 1, and it never exceeds 10.
        manage.me.Xp += UnityEngine.Random.Range(500,1000) / Mathf.Clamp (manage.me.ilvl / 5 , 1 , 10 ) ;
        StartCoroutine("grow_slider");
        var last_score = manage.me.lvl[manage.me.inlevel];

        var score = easy.me.score;
        if(score>last_score)
        {
            manage.me.lvl[manage.me.inlevel] = score;
        }

        

        if(convert_score_to_money)
            {
                manage.me.money += score;
            }
        if(easy.me.youwin)
        {
            manage.me.money += UnityEngine.Random.Range(Money,Money*2);
            manage.me.wood += wood;
            manage.me.stone += stone;
        }

        if(easy.me.youwin)
            manage.me.HautFait.win++;
        yield return new WaitForSeconds(1.5f);
        manage.me.Save_Game();
    }

    IEnumerator grow_slider()
    {
        int x = 0 ;
        // Yields one frame after every 10 points, so a gain of 600 takes about 60 frames.
        while (old_xp!=manage.me.Xp)
        {
            old_xp++;
            
            // Each point reaching a multiple of 1000 wraps the slider to 0, so a level is gained.
            if(old_xp%1000==0)
                {
                    StartCoroutine("grow_level");
                }
                slide_lvl.value = old_xp%1000;

            x++;
            x%=10;
            if(x==0)
                yield return new WaitForSeconds(0.0f);
        }
        yield return new WaitForSeconds(0);

        ready = true;
    }

   

    public IEnumerator grow_level()
    {
        // Each level gained saves at once, apart from the save at the end of Start.
        manage.me.ilvl++;
        manage.me.Save_Game();
        Debug.Log("You Got Level Up");
        yield return new WaitForSeconds(0);
    }

    public bool Restart_Level=true;
    public List<Canvas> Canva = new List<Canvas>();

    public bool grow_lvl;

    public void Restart()
    {
        if(ready)
            StartCoroutine("After",SceneManager.GetActiveScene().name);
    }
    public void Continue()
    {
        foreach (var item in Canva)
            {
                item.gameObject.SetActive(true);
            }
            // Resets the run score so the continued game starts from zero.
            easy.me.score = 0;

        Destroy(gameObject);
    }

    IEnumerator After(string name)
    {
        Loading();

        yield return new WaitForSeconds(0.5f);
        

        yield return new WaitForSeconds(2);

        // Quit always goes to the menu; only Restart continues in place when Restart_Level is off.
        if(Restart_Level==false && name != "Menu")
            Continue();
        else
            SceneManager.LoadScene(name);
    }

    public void Next_level()
    {
        if(ready)
        {
        }
    }


    public void Loading()
    {

        // Advances the level index cyclically: with 5 entries in lvl, level 4 wraps to 0.
        if(grow_lvl)
            manage.me.inlevel = (manage.me.inlevel + 1 ) % manage.me.lvl.Length;

        foreach (var item in hide_on_load)
        {
            item.SetActive(false);
        }   

        txt_info.text = "Loading" ;
    }

    public void Quit()
    {
        if(ready)
            StartCoroutine("After","Menu");
    }

    void Update()
    {
        
    }
}

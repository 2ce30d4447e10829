/*
 * Shows a count as a row of child images: the first count images turn white and the rest turn
 * transparent. Every 0.1 s a poll reads the count from the player's life or from Stat, and calls
 * change only when the value differs from last. With auto_grow, the count also rises by one every
 * ten seconds. With AnimateOnChange, each change also slides the row's left padding through the
 * three values of AnimationVector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GroupUi : MonoBehaviour 
{

    public int count;
    public Image[] all;

    public Do doo;

    public bool auto_grow;
    public bool AnimateOnChange;

    [SerializeField]
    public enum Do
    {
        life,
        energie,
        score,
        money,

        nothing
    }


    [Header("STAT")]
    public Take_Stat take_info;
    public Show_Stat show_info;

    /// <summary>
    /// Number of images lit by the last change: the count clamped to the range 0 to all.Length.
    /// </summary>
    public int max;

    /// <summary>
    /// Starts at -1, so the first polled value triggers change unless that value is itself -1.
    /// </summary>
    public int last = -1;

    public Vector3 AnimationVector = new Vector3(-777, 111, 0);
    /// <summary>
    /// Runs for up to 1000 frames. Left padding moves toward x, then toward y once it reaches x,
    /// then toward z. The step limit is i*10, so the slide speeds up: from 0 toward -777 it goes
    /// -10, -30, -60. When the run ends, padding resets to 0.
    /// </summary>
    public IEnumerator Animation()
    {
        HorizontalLayoutGroup h = gameObject.GetComponent<HorizontalLayoutGroup>();

        var r = h.padding;
        r.left = 0;

        h.padding = r;

        int action = 0;
      
        for (int i = 0; i < 1000; i++)
        {

            if (action == 0)
            {
                r.left = (int)Mathf.MoveTowards(h.padding.left, (int)AnimationVector.x, i * 10);
            }

            if (action == 1)
            {
                r.left = (int)Mathf.MoveTowards(h.padding.left, (int)AnimationVector.y, i * 10);
            }

            if (action == 2)
            {
                r.left = (int)Mathf.MoveTowards(h.padding.left, (int)AnimationVector.z, i * 10);
            }

            if (h.padding.left == (int)AnimationVector.x)
            {
                action = 1;
            }
            if (h.padding.left == (int)AnimationVector.y)
            {
                action = 2;
            }


            h.CalculateLayoutInputHorizontal();
            h.padding = r;
            yield return new WaitForEndOfFrame();
        }

        r.left = 0;

        h.padding = r;

    }

    void Start()
    {
        // Collects the child images and drops this object's own Image, so the counter never hides
        // its background.
        all = gameObject.GetComponentsInChildren<Image>();

        if (gameObject.GetComponent<Image>() != null)
        {
            List<Image> a = new List<Image>(all);
            a.Remove(gameObject.GetComponent<Image>());
            all = a.ToArray();
        }



        if (auto_grow)
        {
            // change(0) sets last to 0, so the first autogrow call lights one image.
            change(0);
            InvokeRepeating("autogrow", 10, 10);
        }

        InvokeRepeating("FakeUpdader", 0.1f, 0.1f);
    }

    public void autogrow()
    {
        change(++last);
    }

    /// <summary>
    /// Hides every image, then lights the first max of them. With 5 images, cw 3 lights three, cw 9
    /// lights all five, and cw -2 lights none.
    /// </summary>
    public void change(int cw)
    {
        if (all.Length == 0)
        {
            all = gameObject.GetComponentsInChildren<Image>();
        }


        count = cw;

        for (int i = 0; i < all.Length; i++)
        {
            // A refill at the top of this method can include this object's own Image, so both
            // loops skip it.
            if (all[i].gameObject != gameObject)
            {
                all[i].color = new Color(0, 0, 0, 0);
            }
        }

        max = Mathf.Clamp(count, 0, all.Length);
        int l = 0;
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].gameObject != gameObject)
            {
                if (l >= max)
                {
                    break;
                }

                l++;

                all[i].color = Color.white;
            }
        }

        if (AnimateOnChange)
        {
            // Each change starts a new run even while an earlier run is still going, and all runs
            // write the same padding.
            StartCoroutine("Animation");
        }

        last = cw;
    }

    /// <summary>
    /// A missing player leaves i at last, so nothing redraws. A take_info other than none replaces
    /// any life value.
    /// </summary>
    void FakeUpdader()
    {
        int i = last;

        if(doo == Do.life)
        {
            if (easy.me.scriptplayer != null)
            {
                i = easy.me.scriptplayer.stat.life;
            }
        }
        else if(doo == Do.energie)
        {
            
        }
        else if (doo == Do.score)
        {
            
        }
        else if (doo == Do.money)
        {
            
        }
        


        if (take_info != Take_Stat.none)
        {
            i = (int)Stat.Get_Stat(show_info, take_info);
        }

        if (last != i)
        {
            change(i);
        }

    }
}

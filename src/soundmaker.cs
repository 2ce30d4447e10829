/*
 * Plays sounds tied to an object's life: son on start, son_ondisable and son_ondestroy once armed,
 * and son again whenever the number in its Text changes. ready arms after one second and is
 * cleared whenever easy.me.isfinish is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class soundmaker : MonoBehaviour
{
    public Text txt;
    public bool ready;
    public Sonnore son_ondestroy;
    public Sonnore son_ondisable;
    public Sonnore son;

    public int old;

    IEnumerator Start()
    {
        txt = GetComponent<Text>();

        Sonman.me.play_sound(son, transform.position);

        yield return new WaitForSeconds(1);
        ready = true;
    }

    private void OnDestroy()
    {
        if (ready)
        {
            Sonman.me.play_sound(son_ondestroy, transform.position);
        }
    }

    private void OnDisable()
    {
        if (ready)
        {
            Sonman.me.play_sound(son_ondisable, transform.position);
        }
    }

    void Update()
    {
        if (txt != null)
        {
            // int.Parse throws unless the text is a whole number, so the Text must always hold an
            // integer.
            int i = int.Parse(txt.text);
            if (i != old && ready)
            {
                Sonman.me.play_sound(son, transform.position);
            }

            // old updates even before ready, so changes in the first second pass without sound.
            old = i;
        }

        if (easy.me.isfinish)
        {
            ready = false;
        }
    }
}

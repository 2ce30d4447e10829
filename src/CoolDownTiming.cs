using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows time elapsed since Start, either as "mm:ss" or as a single two-digit seconds field.
/// </summary>
public class CoolDownTiming : MonoBehaviour {

    Text txt;
    public float start_time;
    public int minute;
    public int seconde;
    public string[] soixante;
    public bool draw_minute;
    public bool grow;

    void Start()
    {
        txt = this.GetComponent<Text>();
        start_time = Time.realtimeSinceStartup;
        // Lookup table of "00".."59" so formatting avoids per-frame string padding.
        soixante = new string[60];
        for (int i = 0; i < 60; i++)
        {

            if(i < 10)
            {
                soixante[i] = "0" + i;
            }
            else
            {
                soixante[i] = "" + i;
            }

        }

    }

    public void FixedUpdate()
    {
        // Real time ignores Time.timeScale, so the display keeps counting while the game is paused
        // or slowed.
        float diff = Time.realtimeSinceStartup - start_time;

        FormatTime(diff);
    }


    void FormatTime(float value)
    {
        // Example: 125.7 seconds gives minute 2, seconde 5; from 3600 seconds on, minute is past
        // the table and is written out as it is, e.g. "75:00".
        minute = (int) value / 60;
        
        seconde = (int) value % 60;

        if (draw_minute)
        {
            txt.text = (minute < 60 ? soixante[minute] : minute.ToString()) + ":" + soixante[seconde];
        }
        else
        {
            if (grow)
            {
                // Counts down within each minute: seconde 0 shows "00", seconde 1 shows "59".
                txt.text = soixante[(60 - seconde) % 60];
            }
            else
            {
                txt.text = soixante[seconde];
            }
        }

        
    }

	// Update is called once per frame
	void Update () {

    }
}

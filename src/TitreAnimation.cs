/*
 * Animates a title Text as rich text: every 0.1 seconds one character is enlarged and tinted with
 * a color from rand_color while the rest stay white, and the highlight moves one character right
 * each time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TitreAnimation : MonoBehaviour {
    public string str;
    public Text txt;
    public string[] cut;
    public int size;
    public int size_big;
    public List<string> rand_color;
    public int g;
    void Start()
    {
        txt = gameObject.GetComponent<Text>();
        InvokeRepeating("Ani", 0.1f, 0.1f);
        str = txt.text;
        size = txt.fontSize;
        // Splits the text into single characters once, so each update rebuilds from this copy
        // rather than the tagged text.
        cut = new string[str.Length];

        for (int i = 0; i < str.Length; i++)
        {
            cut[i] = str[i].ToString();
        }

        rand_color.Add("<color=red>");
    }

    public void Ani()
    {
        string targ = string.Empty;
        var color_start = "<size=30>";
        var color_big = "<size=35>";
        var color_end = "</size>";
        int iam = 0;
        foreach (var i in cut)
        {

            if (iam != g)
            {
                targ += "<size=30>";
                targ += "<color=white>";
            }
            else
            {
                targ += "<size=45>";
                targ += rand_color[Random.Range(0, rand_color.Count)];
            }

            targ += i;
            targ += "</color>";
            targ += "</size>";
            iam++;
        }

        txt.text = targ;

        // Example: "ABC" highlights A, then B, then C, then wraps back to A.
        g = (g + 1) % str.Length;
    }
    void Update()
    {

    }
}

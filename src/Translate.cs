/*
 * Translates a list of source lines into twelve languages through the public Google Translate web
 * endpoint and writes one UTF-16 text file per language. Start waits three seconds, then runs
 * Process for every language and line in turn, waiting for each request before the next. Process
 * reads the shared lang field after its request returns to choose which AllLangue list gets the
 * result, which is why the calls must not overlap. Once all requests finish, enregistrement joins
 * each list into a file under path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DG.Tweening;
using SimpleJSON;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Translate : MonoBehaviour
{
    public bool isDebug;

    public Read_Text read;
    /// <summary>
    /// Current target language, shared with Process, which reads it only after the web request
    /// completes.
    /// </summary>
    public Langue lang;
    public Text txt;

    public UnityEngine.Object Readme;

    /// <summary>
    /// Source lines to translate, in order; the same list ends up as entry 4 of all.
    /// </summary>
    public List<string> str;
    public string path;
    /// <summary>
    /// One entry per Langue value, indexed by (int)Langue; Start fills twelve before any Process
    /// call adds to them.
    /// </summary>
    public List<AllLangue> all = new List<AllLangue>();

    private IEnumerator Start()
    {
        read = FindObjectOfType<Read_Text>();
        txt = gameObject.GetComponent<Text>();
        readme();
        for (int a = 0; a < 12; a++)
        {
            all.Add(new AllLangue());
        }
        yield return new WaitForSeconds(3);
        for (int a = 0; a < 12; a++)
        {
            lang = (Langue)a;
            foreach (string s in str)
            {
                // A failed request adds nothing, so that language's file then holds fewer lines
                // than str and later lines move up one place.
                yield return StartCoroutine(Process(dotext(), s));
            }
        }

        // Whatever Process collected at index 4 is replaced by the untranslated source list
        // itself.
        all[4].str = str;
        enregistrement();
        Debug.Log("Finish");
    }

    public void enregistrement()
    {
        for (int a = 0; a < 12; a++)
        {
            string st = string.Empty;
            lang = (Langue)a;
            // The file name is the index followed by the code, so if index 5 held zh the file
            // would be 5zh-CN.txt.
            string ls = a + dotext();
            for (int b = 0; b < all[a].str.Count; b++)
            {
                st += all[a].str[b];
                // Every line, the last included, ends with a newline.
                st += "\n";
            }

            File.WriteAllText(path + "/" + ls + ".txt", st, Encoding.Unicode);
        }
    }

    public void tranlate()
    {
        Debug.Log("Traduction");
        txt = gameObject.GetComponent<Text>();
        // The request is started without waiting, and Process will index all by this lang, so all
        // must already hold an entry for it.
        lang = manage.me.opt_langue;
        string text = dotext();
        StartCoroutine(Process(text, txt.text));
    }

    [Serializable]
    public class AllLangue
    {
        public List<string> str = new List<string>();
    }

    public void readme()
    {
    }

    public string dotext()
    {
        // Only zh and pt are mapped to regional codes; any other enum name is sent as it is.
        string text = lang.ToString();

        if (text == "zh")
        {
            text = "zh-CN";
        }

        if (text == "pt")
        {
            text = "pt-BR";
        }

        return text;
    }

    /// <summary>
    /// Turns typographic apostrophes and hyphens into spaces and drops accents from e and a; only
    /// the three-argument Process applies it.
    /// </summary>
    public string fixtext(string newst)
    {
        newst = newst.Replace("’", " ");
        newst = newst.Replace("é", "e");
        newst = newst.Replace("è", "e");
        newst = newst.Replace("ê", "e");
        newst = newst.Replace("-", " ");
        newst = newst.Replace("à", "a");
        return newst;
    }

    public IEnumerator Process(string targetLang, string sourceText)
    {
        string sourceLang = "auto";
        string url = "https://translate.googleapis.com/translate_a/single?" +
                     "client=gtx" + "&sl=" + sourceLang + "&tl=" + targetLang + "&dt=t" + "&q=" + WWW.EscapeURL(sourceText);
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone && (string.IsNullOrEmpty(www.error)))
        {
            JSONNode N = JSONNode.Parse(www.text);
            // The reply is a nested JSON array with a segment a sentence; [0][i][0] is the text of
            // each translated segment, joined here. The text is kept per call, across the yield.
            string translatedText = string.Empty;
            for (int i = 0; i < N[0].Count; i++)
            {
                translatedText += N[0][i][0];
            }
            // The lines below run when the coroutine is next resumed, so lang is read only at that
            // later point.
            yield return translatedText;
            all[(int)lang].str.Add(translatedText);
            if (read != null)
            {
                read.all[(int)lang].str.Add(translatedText);
            }

            if (txt != null)
            {
                txt.text = translatedText;
            }

            if (isDebug)
            {
                print(translatedText);
            }
        }
    }

    /// <summary>
    /// Uses an explicit source language and cleans the text first, but stores the result only in
    /// read and txt, not in all.
    /// </summary>
    public IEnumerator Process(string sourceLang, string targetLang, string sourceText)
    {
        sourceText = fixtext(sourceText);
        string url = "https://translate.googleapis.com/translate_a/single?" +
                     "client=gtx" + "&sl=" + sourceLang + "&tl=" + targetLang + "&dt=t" + "&q=" + WWW.EscapeURL(sourceText);
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone && (string.IsNullOrEmpty(www.error)))
        {
            JSONNode N = JSONNode.Parse(www.text);
            string translatedText = string.Empty;
            for (int i = 0; i < N[0].Count; i++)
            {
                translatedText += N[0][i][0];
            }
            if (read != null)
            {
                read.all[(int)lang].str.Add(translatedText);
            }

            if (txt != null)
            {
                txt.text = translatedText;
            }

            if (isDebug)
            {
                print(translatedText);
            }
        }
    }
}

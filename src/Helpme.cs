/*
 * Static helpers shared by gameplay and UI code. They pick players by distance, format large
 * numbers with suffixes, and map rarity to colour. They also apply a pending static modif value to
 * a field and then clear it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class Helpme
{

    public static float modif;

    public static GameObject proche(List<GameObject> arrayPlayers, Vector3 pos)
    {
        GameObject closestEnemy = null;
        // Targets 1000 or more units away are never chosen, and null is returned for an empty list
        // or when none is closer.
        float shortestDistance = 1000f;
        foreach (GameObject player in arrayPlayers)
        {
            float calcDistance = (player.transform.position - pos).magnitude;
            if (calcDistance < shortestDistance)
            {
                shortestDistance = calcDistance;
                closestEnemy = player;

            }
        }
        return closestEnemy;
    }

    public static GameObject proche_forward(List<GameObject> arrayPlayers, Transform pos)
    {
        GameObject closestEnemy = null;
        float shortestDistance = 1000f;
        foreach (GameObject player in arrayPlayers)
        {
            // aim points from the player toward pos. An angle above 90 degrees to pos.forward
            // therefore means the player lies ahead of pos.
            Vector3 aim = pos.position - player.transform.position;
            float angleenver = Vector3.Angle(pos.forward, aim);
            float calcDistance = aim.magnitude;
            // Players closer than 3 units are ignored, so the nearest player in front beyond that
            // range wins.
            if (Mathf.Abs(angleenver) > 90 && calcDistance < shortestDistance && calcDistance > 3f)
            {
                shortestDistance = calcDistance;
                closestEnemy = player;

            }
        }
        return closestEnemy;
    }

    public static GameObject loin(List<GameObject> arrayPlayers, Vector3 pos)
    {
        GameObject closestEnemy = null;
        // Starting below zero means the first player always qualifies, so null comes back only for
        // an empty list.
        float shortestDistance = -1000;
        foreach (GameObject player in arrayPlayers)
        {
            float calcDistance = (player.transform.position - pos).magnitude;
            if (calcDistance > shortestDistance)
            {
                shortestDistance = calcDistance;
                closestEnemy = player;
            }
        }
        return closestEnemy;
    }

    public static IEnumerator after(bool me)
    {
        yield return new WaitForSeconds(0.5f);
        me = true;
    }

    /// <summary>
    /// Only atk is accumulated from o into c; the other fields of c are left as they are.
    /// </summary>
    public static void stat_combine(ref Stat c, Stat o) {
       c.atk += o.atk;
    }

   public static string Kstring(float txt)
    {
   
        float orgin = txt;

 List<string> sizer = new List<string>();

        sizer.Add(string.Empty);
         sizer.Add("K");
        sizer.Add("M");
        sizer.Add("B");
        sizer.Add("T");
        sizer.Add("G");
        sizer.Add("Q");
        sizer.Add("S");
        sizer.Add("A");
        sizer.Add("H");
        sizer.Add("W");
        sizer.Add("Z");
        sizer.Add("E");
        sizer.Add("D");
        



        string sendtxt = string.Empty;

        int which = 0;
        // The value is divided by 1000 per step: 1,234,567 becomes 1.234567 with which = 2, which
        // selects "M".
        while (txt >= 1000)
        {
            which++;
            txt /= 1000;
        }

        // Values needing a fourteenth or higher suffix are labelled "X".
        if (sizer.Count <= which)
        {
            sendtxt = "X";

        }
        else
        {
            sendtxt = sizer[which];

        }

        string get_sendtxt = txt.ToString("n0");
       
        if (txt == 0) {
            get_sendtxt = "0";
        }

        // Short mantissas get extra decimals. 1.234567 formats with n0 as "1", one character, so
        // n2 gives "1.23 M". A value of 45,600 gives "46", so n1 gives "45.6 K". The n formats
        // follow the current culture's separators.
        if (orgin > 1000) {
            if (get_sendtxt.Length == 1)
            {
                get_sendtxt = txt.ToString("n2");
            }
            if (get_sendtxt.Length == 2)
            {
                get_sendtxt = txt.ToString("n1");
            }
        }
        

        return string.Format("{0} {1}",get_sendtxt,sendtxt);

    }


    /// <summary>
    /// Adds the pending modif once and resets it to 0, so only the first call after modif is set
    /// sees the change.
    /// </summary>
    public static void Modifier_float(ref float ok) {
        Debug.Log("Check Modifier_float" + modif);
        ok += modif;
        modif = 0;

    }

    public static void Modifier_int(ref int ok) {
                Debug.Log("Check Modifier_int" + modif);
        ok +=(int)modif;
        modif = 0;
    }


    public static Color epicolor(rare rar)
    {
        if (rar == rare.Commun) {
            return new Color(0.18f, 0.9f, 0.18f, 1);
        }
        if (rar == rare.Epic) {
            return new Color(0.48f,0.16f,0.88f,1);
        }
        if (rar == rare.Legendary) {
            return new Color(0.88f,0.88f,0.16f,1);
        }
        if (rar == rare.nothing) {
            return Color.grey;
        }
        if (rar == rare.Rare) {
            return new Color(0.1f,0,1,1);
        }
        if (rar == rare.Star) {
            return new Color(1,0.1f,0.1f,1);
        }
        // Any rarity not listed above falls through to black.
        return Color.black;
    }
}

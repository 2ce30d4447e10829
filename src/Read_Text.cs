using System;
using System.Collections.Generic;
using UnityEngine;

public class Read_Text : MonoBehaviour
{
    // One list of lines per language, in Langue order.
    public List<Translate.AllLangue> all = new List<Translate.AllLangue>();

    void Awake()
    {
        while (all.Count < Enum.GetValues(typeof(Langue)).Length)
        {
            all.Add(new Translate.AllLangue());
        }
    }
}

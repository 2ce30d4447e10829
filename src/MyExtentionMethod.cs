/*
 * Random element pickers for GameObject collections and a layer-mask membership test.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MyExtentionMethod
{
    public static GameObject Rand(this GameObject[] ts)
    {
        return ts[Random.Range(0, ts.Length)];
    }

    public static GameObject Rand(this List<GameObject> ts)
    {
        return ts[Random.Range(0, ts.Count)];
    }

    public static bool Contains(this LayerMask mask , int layer )
    {
        // OR-ing in a bit that is already set changes nothing: mask 5 with layer 2 gives true.
        return (int)mask == ((int)mask | 1 << layer);
    }



}

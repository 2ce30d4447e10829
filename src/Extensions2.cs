/*
 * Reflection helpers that find methods on MonoBehaviour components whose return type and ordered
 * parameter types match exactly, with a list comparison used for the parameter match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Extensions2
{
    /// <summary>
    /// A null paramTypes selects only parameterless methods; an empty array selects them too, since
    /// both lengths are zero.
    /// </summary>
    public static List<System.Reflection.MethodInfo> GetMethods(this MonoBehaviour mb, Type returnType, Type[] paramTypes, System.Reflection.BindingFlags flags)
    {
        return mb.GetType()
            .GetMethods(flags)
            .Where(m => m.ReturnType == returnType)
            .Select(m => new { m, Params = m.GetParameters() })
            .Where(x => paramTypes == null
                    ? x.Params.Length == 0
                    : x.Params.Length == paramTypes.Length && x.Params.Select(p => p.ParameterType).ToArray().IsEqualTo(paramTypes))
            .Select(x => x.m)
            .ToList();
    }


    public static List<System.Reflection.MethodInfo> GetMethods(this GameObject go, Type returnType, Type[] paramTypes, System.Reflection.BindingFlags flags)
    {
        var mbs = go.GetComponents<MonoBehaviour>();
        List<System.Reflection.MethodInfo> list = new List<System.Reflection.MethodInfo>();
        foreach (var mb in mbs)
        {
            // Results are appended in component order, so two components of the same type
            // contribute the same methods twice.
            list.AddRange(mb.GetMethods(returnType, paramTypes, flags));
        }
        return list;
    }


    public static bool IsEqualTo<T>(this IList<T> list, IList<T> other)
    {
        if (list.Count != other.Count)
            return false;

        // Equality is checked per index with Equals, so order matters: {int, string} does not
        // match {string, int}.
        for (int i = 0, count = list.Count; i < count; i++)
        {
            if (!list[i].Equals(other[i]))
                return false;
        }
        return true;
    }
}

/*
 * Declares a static OnResest event with an int; only btplay can raise it.
 */
using System;
using UnityEngine;

public class btplay : MonoBehaviour
{
    public static event Action<int> OnResest;
}

using System;
using UnityEngine;

public class btplay : MonoBehaviour
{
    public static event Action<int> OnResest;

    public void Resest(int i)
    {
        if (OnResest != null)
        {
            OnResest(i);
        }
    }
}

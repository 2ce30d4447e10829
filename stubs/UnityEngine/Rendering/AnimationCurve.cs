// Stand-in for UnityEngine.AnimationCurve: the scripts only hold one (no member is called).
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationCurve
    {
    }
}

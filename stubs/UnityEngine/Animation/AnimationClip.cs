// Stand-in for UnityEngine.AnimationClip (plain): a named clip with a length in seconds.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }

        public AnimationClip() { name = ""; length = 1f; }
    }
}

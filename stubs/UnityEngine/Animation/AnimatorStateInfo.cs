// Stand-in for UnityEngine.AnimatorStateInfo (plain): the name, hashes and normalized time of an Animator layer's current state.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string fullPath, shortName;
        readonly float time;

        // fullPath is "Layer.State" (for example "Base Layer.idle"); normalizedTime is seconds in the state / length (1 s).
        public AnimatorStateInfo(string fullPath, float normalizedTime)
        {
            this.fullPath = fullPath ?? "";
            int dot = this.fullPath.LastIndexOf('.');
            shortName = dot >= 0 ? this.fullPath.Substring(dot + 1) : this.fullPath;
            time = normalizedTime;
        }

        public bool IsName(string name) { return name == fullPath || name == shortName; }
        public int fullPathHash { get { return Animator.StringToHash(fullPath ?? ""); } }
        public int shortNameHash { get { return Animator.StringToHash(shortName ?? ""); } }
        public float normalizedTime { get { return time; } }
    }
}

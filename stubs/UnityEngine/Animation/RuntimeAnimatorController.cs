// Stand-in for UnityEngine.RuntimeAnimatorController and AnimatorOverrideController (plain): lists of clips, overridden by clip or name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        AnimationClip[] clips = new AnimationClip[0];

        // The clips the controller uses (settable so the host or a test can fill them).
        public virtual AnimationClip[] animationClips { get { return clips; } set { clips = value ?? new AnimationClip[0]; } }
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<AnimationClip, AnimationClip> overrides = new Dictionary<AnimationClip, AnimationClip>();

        public AnimatorOverrideController() { }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        AnimationClip[] Originals
        {
            get { return runtimeAnimatorController != null ? runtimeAnimatorController.animationClips : new AnimationClip[0]; }
        }

        // The wrapped controller's clips, each replaced by its override when it has one.
        public override AnimationClip[] animationClips
        {
            get { return Originals.Select(c => this[c] ?? c).ToArray(); }
            set { }
        }

        public AnimationClip this[AnimationClip clip]
        {
            get { AnimationClip o; return clip != null && overrides.TryGetValue(clip, out o) ? o : null; }
            set { if (clip != null) { if (value == null) overrides.Remove(clip); else overrides[clip] = value; } }
        }

        // By the original clip's name; a name the wrapped controller does not have is ignored.
        public AnimationClip this[string name]
        {
            get { AnimationClip c = Original(name); return c == null ? null : this[c] ?? c; }
            set { AnimationClip c = Original(name); if (c != null) this[c] = value; }
        }

        AnimationClip Original(string name) { return Originals.FirstOrDefault(c => c != null && c.name == name); }
    }
}

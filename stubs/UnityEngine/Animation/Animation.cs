// Stand-in for UnityEngine.Animation (the legacy component, plain): Play a clip by name; it plays for the clip's length.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        string playing;
        float time, length;

        public Animation() { }

        public AnimationClip GetClip(string name)
        {
            return clip != null && clip.name == name ? clip : null;
        }

        // An unknown name plays for 1 second.
        public bool Play(string animation)
        {
            AnimationClip c = GetClip(animation);
            playing = animation;
            time = 0f;
            length = c != null ? c.length : 1f;
            return true;
        }

        public bool IsPlaying(string name) { return playing != null && playing == name; }

        internal override void EngineUpdate()
        {
            if (playing == null) return;
            time += Time.deltaTime;
            if (time >= length) playing = null;
        }
    }
}

// Stand-in for UnityEngine.Animation (the legacy component, plain): Play a clip by name; it plays for the clip's length.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly List<AnimationClip> clips = new List<AnimationClip>();
        string playing;
        float time, length;

        public Animation() { }

        public void AddClip(AnimationClip clip, string newName)
        {
            var c = new AnimationClip();
            c.name = newName;
            c.length = clip != null ? clip.length : 1f;
            clips.Add(c);
        }

        public AnimationClip GetClip(string name)
        {
            foreach (AnimationClip c in clips) if (c.name == name) return c;
            return clip != null && clip.name == name ? clip : null;
        }

        // An unknown name plays for 1 second.
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            AnimationClip c = GetClip(animation);
            playing = animation;
            time = 0f;
            length = c != null ? c.length : 1f;
            return true;
        }

        public void Stop() { playing = null; }

        public bool isPlaying { get { return playing != null; } }
        public bool IsPlaying(string name) { return playing != null && playing == name; }

        internal override void EngineUpdate()
        {
            if (playing == null) return;
            time += Time.deltaTime;
            if (time >= length) playing = null;
        }
    }
}

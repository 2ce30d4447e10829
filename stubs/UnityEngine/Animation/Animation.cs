// Stand-in for UnityEngine.Animation (the legacy component, plain): it holds the clips added to it; Play starts one of them by name, for the clip's length.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        readonly List<AnimationClip> clips = new List<AnimationClip>();
        string playing;
        float time, length;

        public Animation() { }

        // As in Unity, the clip is held under newName.
        public void AddClip(AnimationClip clip, string newName)
        {
            clips.Add(new AnimationClip { name = newName, length = clip.length });
        }

        // A name the component holds no clip for plays nothing.
        public bool Play(string animation)
        {
            AnimationClip c = clips.Find(k => k.name == animation);
            if (c == null) return false;
            playing = animation;
            time = 0f;
            length = c.length;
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

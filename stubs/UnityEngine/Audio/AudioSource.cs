// Stand-in for UnityEngine.AudioSource and AudioClip (plain): nothing is heard; the source remembers what it played and plays for the clip's length.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        // Seconds; a placeholder clip lasts one second.
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public AudioMixerGroup outputAudioMixerGroup;

        // Host's part: each clip started by Play or PlayOneShot, in order (Play with no clip adds null), and their count.
        public List<AudioClip> played = new List<AudioClip>();
        public int playCount;

        bool playing;
        float playLeft, oneShotLeft;

        public bool isPlaying { get { return isActiveAndEnabled && (playing && (loop || playLeft > 0f) || oneShotLeft > 0f); } }

        // As in Unity, a disabled source (or one on an inactive object) does not play.
        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            Record(clip);
            if (clip == null) return;
            playing = true;
            playLeft = Duration(clip);
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            if (clip == null) { Debug.LogError("PlayOneShot was called with a null AudioClip."); return; }
            Record(clip);
            oneShotLeft = Mathf.Max(oneShotLeft, Duration(clip));
        }

        void Record(AudioClip c) { played.Add(c); playCount++; }
        float Duration(AudioClip c) { return c.length / Mathf.Max(Mathf.Abs(pitch), 0.01f); }

        // Sound runs on real time, whatever the time scale.
        internal override void EngineUpdate()
        {
            float dt = Time.unscaledDeltaTime;
            if (playing && !loop) { playLeft -= dt; if (playLeft <= 0f) playing = false; }
            if (oneShotLeft > 0f) oneShotLeft -= dt;
        }
    }
}

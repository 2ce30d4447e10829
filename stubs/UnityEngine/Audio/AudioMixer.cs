// Stand-in for UnityEngine.Audio.AudioMixer and AudioMixerGroup (plain): a mixer holds the groups its scene gives it.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixer : Object
    {
        public List<AudioMixerGroup> groups = new List<AudioMixerGroup>();

        // The groups whose name contains subPath (ignoring case); none when the mixer has no such group.
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            return groups.FindAll(g => g != null && g.name != null && g.name.ToLowerInvariant().Contains((subPath ?? "").ToLowerInvariant())).ToArray();
        }
    }
}

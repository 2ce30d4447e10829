// Stand-in for UnityEngine.Audio.AudioMixer and AudioMixerGroup (plain): a mixer answers the groups named as asked.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixer : Object
    {
        public List<AudioMixerGroup> groups = new List<AudioMixerGroup>();

        // The groups whose name contains subPath (ignoring case); a mixer without one makes it, so "sfx" always answers.
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            var found = groups.FindAll(g => g != null && g.name != null && g.name.ToLowerInvariant().Contains((subPath ?? "").ToLowerInvariant()));
            if (found.Count == 0)
            {
                var g = new AudioMixerGroup();
                g.name = subPath;
                groups.Add(g);
                found.Add(g);
            }
            return found.ToArray();
        }
    }
}

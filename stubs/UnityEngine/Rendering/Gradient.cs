// Stand-in for UnityEngine.Gradient, GradientColorKey and GradientAlphaKey (plain): Evaluate blends linearly between the keys.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        // Keys in time order; white and opaque by default, as in Unity.
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            float a = 1f;
            int lo, hi;
            if (colorKeys != null && colorKeys.Length > 0)
            {
                float f = Blend(time, colorKeys.Length, i => colorKeys[i].time, out lo, out hi);
                c = Color.Lerp(colorKeys[lo].color, colorKeys[hi].color, f);
            }
            if (alphaKeys != null && alphaKeys.Length > 0)
            {
                float f = Blend(time, alphaKeys.Length, i => alphaKeys[i].time, out lo, out hi);
                a = Mathf.Lerp(alphaKeys[lo].alpha, alphaKeys[hi].alpha, f);
            }
            c.a = a;
            return c;
        }

        // The keys around time (in time order) and how far time lies from the first toward the second.
        static float Blend(float time, int count, Func<int, float> timeOf, out int lo, out int hi)
        {
            lo = hi = count - 1;
            for (int i = 1; i < count; i++)
                if (time < timeOf(i))
                {
                    lo = i - 1;
                    hi = i;
                    return Mathf.Clamp01((time - timeOf(lo)) / (timeOf(hi) - timeOf(lo)));
                }
            return 0f;
        }
    }
}

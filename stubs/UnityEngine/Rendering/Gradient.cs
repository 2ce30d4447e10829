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
            var k = colorKeys;
            if (k != null && k.Length > 0)
            {
                c = k[0].color;
                if (time >= k[k.Length - 1].time) c = k[k.Length - 1].color;
                else for (int i = 1; i < k.Length; i++)
                    if (time < k[i].time)
                    {
                        if (time > k[i - 1].time) c = Color.Lerp(k[i - 1].color, k[i].color, (time - k[i - 1].time) / (k[i].time - k[i - 1].time));
                        break;
                    }
            }
            float a = 1f;
            var ak = alphaKeys;
            if (ak != null && ak.Length > 0)
            {
                a = ak[0].alpha;
                if (time >= ak[ak.Length - 1].time) a = ak[ak.Length - 1].alpha;
                else for (int i = 1; i < ak.Length; i++)
                    if (time < ak[i].time)
                    {
                        if (time > ak[i - 1].time) a = Mathf.Lerp(ak[i - 1].alpha, ak[i].alpha, (time - ak[i - 1].time) / (ak[i].time - ak[i - 1].time));
                        break;
                    }
            }
            c.a = a;
            return c;
        }
    }
}

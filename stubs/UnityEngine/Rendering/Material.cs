// Stand-in for UnityEngine.Material and Shader (plain): a material remembers the colors and offsets set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material() { }

        // "_Color", white until set.
        public Color color
        {
            get { Color c; return colors.TryGetValue("_Color", out c) ? c : Color.white; }
            set { colors["_Color"] = value; }
        }

        // The offset of "_MainTex".
        public Vector2 mainTextureOffset
        {
            get { Vector2 v; return offsets.TryGetValue("_MainTex", out v) ? v : Vector2.zero; }
            set { offsets["_MainTex"] = value; }
        }

        public void SetColor(string name, Color value) { colors[name] = value; }

        public void SetTexture(string name, Texture value) { }
    }
}

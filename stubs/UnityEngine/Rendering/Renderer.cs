// Stand-in for UnityEngine.Renderer and its kinds MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, ParticleSystemRenderer (plain: nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material sharedMaterial;
        public int sortingOrder;

        // Plain: the same material as sharedMaterial (no per-renderer copy); a renderer without one gets a blank one.
        public Material material
        {
            get
            {
                if (sharedMaterial == null) { sharedMaterial = new Material(); sharedMaterial.name = "Default-Material"; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        // Blend shape weights by index (0 until set).
        public List<float> blendShapeWeights = new List<float>();

        public void SetBlendShapeWeight(int index, float value)
        {
            while (blendShapeWeights.Count <= index) blendShapeWeights.Add(0f);
            blendShapeWeights[index] = value;
        }

        public float GetBlendShapeWeight(int index) { return index >= 0 && index < blendShapeWeights.Count ? blendShapeWeights[index] : 0f; }
    }
}

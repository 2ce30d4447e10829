// Stand-in for UnityEngine.Mesh and Sprite (plain assets): a mesh knows its blend shapes by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public List<string> blendShapeNames = new List<string>();

        public int blendShapeCount { get { return blendShapeNames.Count; } }
        public string GetBlendShapeName(int shapeIndex) { return blendShapeNames[shapeIndex]; }
    }

    public class Sprite : Object
    {
    }
}

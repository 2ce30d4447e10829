// Stand-in for UnityEngine.BoxCollider, SphereCollider, CapsuleCollider and MeshCollider (plain shapes giving bounds).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalExtents(Vector3 scale) { return Abs(Vector3.Scale(size, scale)) * 0.5f; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalExtents(Vector3 scale)
        {
            float r = Mathf.Abs(radius) * Mathf.Max(MaxAbs(scale.x, scale.y), Mathf.Abs(scale.z));
            return new Vector3(r, r, r);
        }
    }

    // Upright capsule (along Y).
    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalExtents(Vector3 scale) { return CapsuleExtents(radius, height, scale); }

        internal static Vector3 CapsuleExtents(float radius, float height, Vector3 scale)
        {
            float r = Mathf.Abs(radius) * MaxAbs(scale.x, scale.z);
            float h = Mathf.Max(Mathf.Abs(height * scale.y) * 0.5f, r);
            return new Vector3(r, h, r);
        }
    }

    // A unit box around the transform.
    public class MeshCollider : Collider
    {
        /// <summary>
        /// convex is only stored: unlike Unity, where a convex mesh collider acts as its hull, it
        /// changes nothing here.
        /// </summary>
        public bool convex;
    }
}

// Stand-in for UnityEngine.Collider (plain): axis-aligned bounds from the transform and the collider's size, tested by rays
// and swept by the moves of a CharacterController or a falling Rigidbody.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Collider() { }

        // The collider's box in its own space (before the transform's scale): center and half sizes.
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalExtents(Vector3 scale) { return Abs(Vector3.Scale(new Vector3(0.5f, 0.5f, 0.5f), scale)); }

        public Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(LocalCenter), LocalExtents(transform.lossyScale) * 2f); }
        }

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }

        // Ray against the bounds (slab test); a ray starting inside the bounds does not hit them, as in Unity.
        internal bool RayHit(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 dir = direction.normalized;
            Bounds b = bounds;
            if (dir == Vector3.zero || b.Contains(origin)) return false;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
            float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > near) { near = t1; axis = i; }
                if (t2 < far) far = t2;
            }
            if (near > far || near < 0f || near > maxDistance) return false;
            float sign = d[axis] > 0 ? -1f : 1f;
            Vector3 normal = axis == 0 ? new Vector3(sign, 0, 0) : axis == 1 ? new Vector3(0, sign, 0) : new Vector3(0, 0, sign);
            hit.point = origin + dir * near;
            hit.normal = normal;
            hit.distance = near;
            hit.collider = this;
            return true;
        }

        // How far the collider may go by d along axis (the unit x, y or z) before it enters an enabled, solid collider
        // outside its own object and children; colliders it already overlaps do not stop it.
        internal float Sweep(Vector3 axis, float d)
        {
            const float skin = 0.001f;
            Bounds b = bounds;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || c.isTrigger || Within(c.transform, transform)) continue;
                Bounds o = c.bounds;
                if ((axis.x == 0f && (b.max.x <= o.min.x + skin || b.min.x >= o.max.x - skin))
                    || (axis.y == 0f && (b.max.y <= o.min.y + skin || b.min.y >= o.max.y - skin))
                    || (axis.z == 0f && (b.max.z <= o.min.z + skin || b.min.z >= o.max.z - skin))) continue;
                float low = Vector3.Dot(b.min, axis), high = Vector3.Dot(b.max, axis);
                float otherLow = Vector3.Dot(o.min, axis), otherHigh = Vector3.Dot(o.max, axis);
                if (d < 0f && low >= otherHigh - skin) d = Mathf.Max(d, otherHigh - low);
                if (d > 0f && high <= otherLow + skin) d = Mathf.Min(d, otherLow - high);
            }
            return d;
        }

        static bool Within(Transform t, Transform owner)
        {
            for (; t != null; t = t.parent) if (t == owner) return true;
            return false;
        }

        internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
        internal static float MaxAbs(float a, float b) { return Mathf.Max(Mathf.Abs(a), Mathf.Abs(b)); }
    }
}

// Stand-in for UnityEngine.CharacterController (plain): Move shifts the transform, stopping at the surface of the solid
// colliders it would enter, and is grounded when its last Move was stopped from below.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;

        public bool isGrounded { get { return collisionFlags == CollisionFlags.Below; } }
        // The motion of the last Move divided by the frame time.
        public Vector3 velocity { get; set; }
        public CollisionFlags collisionFlags { get; private set; }

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalExtents(Vector3 scale) { return CapsuleCollider.CapsuleExtents(radius, height, scale); }

        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            collisionFlags = CollisionFlags.None;
            // Down or up first, then along x and z.
            foreach (Vector3 axis in new[] { Vector3.up, Vector3.right, Vector3.forward })
            {
                float wanted = Vector3.Dot(motion, axis), d = Sweep(axis, wanted);
                if (axis == Vector3.up && wanted < 0f && d > wanted) collisionFlags = CollisionFlags.Below;
                transform.position = transform.position + axis * d;
            }
            velocity = Time.deltaTime > 0f ? (transform.position - start) / Time.deltaTime : Vector3.zero;
            return collisionFlags;
        }
    }
}

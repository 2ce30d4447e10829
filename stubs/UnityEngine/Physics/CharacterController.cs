// Stand-in for UnityEngine.CharacterController (plain): Move shifts the transform; isGrounded is set by the host or a test.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;

        // Not computed: false until the host or a test sets it.
        public bool isGrounded { get; set; }
        // The motion of the last Move divided by the frame time.
        public Vector3 velocity { get; set; }
        public CollisionFlags collisionFlags { get; set; }

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalExtents(Vector3 scale) { return CapsuleCollider.CapsuleExtents(radius, height, scale); }

        public CollisionFlags Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            collisionFlags = isGrounded && motion.y <= 0f ? CollisionFlags.Below : CollisionFlags.None;
            return collisionFlags;
        }
    }
}

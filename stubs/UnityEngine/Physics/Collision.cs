// Stand-in for UnityEngine.Collision, ControllerColliderHit and ContactPoint (plain holders the host fills).
namespace UnityEngine
{
    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Collider thisCollider { get; set; }
        public Collider otherCollider { get; set; }
        public float separation { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject { get; set; }
        public Transform transform { get; set; }
        public Rigidbody rigidbody { get; set; }
        public ContactPoint[] contacts { get; set; }
        public Vector3 relativeVelocity { get; set; }

        public Collision() { contacts = new ContactPoint[0]; }

        // A collision with `other`, with one contact at the nearest point of its bounds to `at`.
        public Collision(Collider other, Vector3 at)
        {
            collider = other;
            gameObject = other.gameObject;
            transform = other.transform;
            rigidbody = other.attachedRigidbody;
            ContactPoint c = new ContactPoint();
            c.point = other.ClosestPointOnBounds(at);
            c.normal = (at - c.point).normalized;
            c.otherCollider = other;
            contacts = new ContactPoint[] { c };
        }
    }

    public class ControllerColliderHit
    {
        public CharacterController controller { get; set; }
        public Collider collider { get; set; }
        public GameObject gameObject { get; set; }
        public Transform transform { get; set; }
        public Rigidbody rigidbody { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 moveDirection { get; set; }
        public float moveLength { get; set; }

        public ControllerColliderHit() { }

        public ControllerColliderHit(CharacterController controller, Collider hit)
        {
            this.controller = controller;
            collider = hit;
            gameObject = hit.gameObject;
            transform = hit.transform;
            rigidbody = hit.attachedRigidbody;
            if (controller != null)
            {
                point = hit.ClosestPointOnBounds(controller.transform.position);
                normal = (controller.transform.position - point).normalized;
            }
        }
    }
}

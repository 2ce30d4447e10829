// Stand-in for UnityEngine.Collision, ControllerColliderHit and ContactPoint (plain holders the host fills).
namespace UnityEngine
{
    public struct ContactPoint
    {
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject { get; set; }
        public Transform transform { get; set; }
        public ContactPoint[] contacts { get; set; }

        public Collision() { contacts = new ContactPoint[0]; }

        // A collision with `other`, with one contact (`at` is not used: contact points are not kept).
        public Collision(Collider other, Vector3 at)
        {
            collider = other;
            gameObject = other.gameObject;
            transform = other.transform;
            contacts = new ContactPoint[] { new ContactPoint() };
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; set; }
        public GameObject gameObject { get; set; }
        public Transform transform { get; set; }

        public ControllerColliderHit() { }

        public ControllerColliderHit(CharacterController controller, Collider hit)
        {
            collider = hit;
            gameObject = hit.gameObject;
            transform = hit.transform;
        }
    }
}

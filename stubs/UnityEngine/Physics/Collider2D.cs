// Stand-in for UnityEngine.Collider2D, PolygonCollider2D and Rigidbody2D (plain data holders; no 2D physics is simulated).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class PolygonCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }
}

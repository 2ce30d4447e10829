// Stand-in for UnityEngine.Rigidbody (plain): forces change the velocity; each fixed step applies gravity and drag and moves the
// transform; a falling body with a solid collider stops on the top of a collider under it.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;

        public Rigidbody() { }

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic) velocity += Change(force, mode);
        }

        // The force is applied at the body's center: no turning.
        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force, ForceMode.Force); }

        // Pushes away from the explosion (moved down by upwardsModifier), fading linearly to 0 at radius (radius 0: no fading).
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 from = explosionPosition - new Vector3(0f, upwardsModifier, 0f);
            Vector3 away = position - from;
            float distance = away.magnitude;
            if (explosionRadius > 0f && distance > explosionRadius) return;
            float fade = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            Vector3 dir = distance > 0f ? away / distance : Vector3.up;
            AddForce(dir * explosionForce * fade, mode);
        }

        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

        Vector3 Change(Vector3 f, ForceMode mode)
        {
            float m = mass > 0f ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                case ForceMode.Impulse: return f / m;
                case ForceMode.VelocityChange: return f;
                default: return f / m * Time.fixedDeltaTime;
            }
        }

        internal override void EngineFixedUpdate()
        {
            if (isKinematic) return;
            float dt = Time.fixedDeltaTime;
            if (useGravity) velocity += Physics.gravity * dt;
            if (drag > 0f) velocity *= Mathf.Clamp01(1f - drag * dt);
            Collider own = GetComponent<Collider>();
            if (own != null && own.enabled && !own.isTrigger && velocity.y < 0f)
            {
                // A falling body stops on the top of a collider under it.
                float fall = own.Sweep(Vector3.up, velocity.y * dt);
                if (fall > velocity.y * dt) { transform.position = transform.position + Vector3.up * fall; velocity.y = 0f; }
            }
            transform.position = transform.position + velocity * dt;
        }
    }
}

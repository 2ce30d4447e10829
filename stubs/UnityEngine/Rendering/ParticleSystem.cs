// Stand-in for UnityEngine.ParticleSystem, its collision module, ParticleCollisionEvent and ParticlePhysicsExtensions (plain: counts what it was asked to emit).
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        // Host's part: the particles asked for by Emit, in all; the collision events GetCollisionEvents answers.
        public int emitCount;
        public List<ParticleCollisionEvent> collisionEvents = new List<ParticleCollisionEvent>();

        LayerMask collidesWith = -1;

        public void Play() { }
        public void Emit(int count) { emitCount += count; }

        public CollisionModule collision { get { return new CollisionModule(this); } }

        // As in Unity, a module is a view on its particle system: setting it on a copy changes the system.
        public struct CollisionModule
        {
            readonly ParticleSystem system;
            internal CollisionModule(ParticleSystem system) { this.system = system; }

            public LayerMask collidesWith { get { return system.collidesWith; } set { system.collidesWith = value; } }
        }
    }

    public struct ParticleCollisionEvent
    {
        public Vector3 intersection;
        public Vector3 velocity;
        // The collider hit; GetCollisionEvents(go, ...) answers the events on go (or with none set).
        public Component colliderComponent;
    }

    public static class ParticlePhysicsExtensions
    {
        public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            foreach (var e in ps.collisionEvents)
                if (e.colliderComponent == null || e.colliderComponent.gameObject == go) collisionEvents.Add(e);
            return collisionEvents.Count;
        }
    }
}

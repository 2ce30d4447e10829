// Stand-in for UnityEngine.ForceMode, CollisionFlags and QueryTriggerInteraction (plain enums).
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
}

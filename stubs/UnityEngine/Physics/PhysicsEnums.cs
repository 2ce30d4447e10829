// Stand-in for UnityEngine.ForceMode and CollisionFlags (plain enums).
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public enum CollisionFlags { None = 0, Below = 4 }
}

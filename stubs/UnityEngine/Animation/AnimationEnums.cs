// Stand-in for UnityEngine.HumanBodyBones and AvatarIKGoal (plain enums; a bone is found by its name).
namespace UnityEngine
{
    public enum HumanBodyBones { Hips = 0, LeftHand = 17, RightHand = 18 }

    public enum AvatarIKGoal { LeftHand = 2, RightHand = 3 }
}

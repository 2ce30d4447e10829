/*
 * Swaps named clips in an Animator's controller for replacement clips chosen in the inspector.
 */
using UnityEngine;

public class AnimationClipOverrides : MonoBehaviour
{
    [SerializeField]
    private AnimationClipOverride[] clipOverrides;

    [System.Serializable]
    private class AnimationClipOverride
    {
        public string clipNamed = string.Empty;
        public AnimationClip overrideWith = new AnimationClip();
    }

    public void Init(Animator animator)
    {
        Debug.Log("Init");
        // Wraps the animator's current controller, maps each clipNamed to its overrideWith, then
        // installs the wrapper; a second call wraps the earlier wrapper.
        AnimatorOverrideController overrideController = new AnimatorOverrideController();
        overrideController.runtimeAnimatorController = animator.runtimeAnimatorController;

        foreach (AnimationClipOverride clipOverride in clipOverrides)
        {
            overrideController[clipOverride.clipNamed] = clipOverride.overrideWith;
        }

        animator.runtimeAnimatorController = overrideController;
    }
}

/*
 * Animator state behaviour that plays son through Sonman.me when a state starts. It can deactivate
 * the animated object once the state reaches 0.99 normalized time, and on exit it sends a named
 * message to the root without needing a receiver.
 */
using UnityEngine;

public class zbase : StateMachineBehaviour
{
    public Sonnore son;

    public bool desactive_at_end;
    public string Send_Message_at_end;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Sonman.me.play_sound(son, animator.transform.position);
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (desactive_at_end)
        {
            if (stateInfo.normalizedTime >= 0.99f)
            {
                animator.gameObject.SetActive(false);
            }
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Send_Message_at_end != null)
        {
            animator.transform.root.SendMessage(Send_Message_at_end, SendMessageOptions.DontRequireReceiver);
        }
    }
}

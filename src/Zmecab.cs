/*
 * Animator state behaviour that calls do_Skill(skill) on the root's PlayerSkill once per state
 * visit. It fires when the fractional part of normalizedTime passes after, then may clear the bool
 * named by set_false.
 */
using UnityEngine;

public class Zmecab : StateMachineBehaviour
{
    public PlayerSkill pp = null;
    public int skill = -1;
    public float after = 0.25F;
    public bool onetime = false;
    public string set_false;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log(" OnStateEnter");
    }
    // Update is called once per frame
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (pp == null)
        {
            // Looked up once; later updates reuse it.
            pp = animator.transform.root.GetComponent<PlayerSkill>();
        }
        if (pp != null)
        {
            if (!onetime)
            {
                if (skill != -1)
                {
                    // The fraction restarts each loop, so with after 0.25 it fires once a quarter
                    // of the clip has played; onetime blocks later loops.
                    if (stateInfo.normalizedTime % 1f > after)
                    {
                        Debug.Log(" OnStateUpdate");
                        pp.do_Skill(skill);
                        onetime = true;
                        if (set_false != string.Empty)
                        {
                            animator.SetBool(set_false, false);
                        }
                    }
                }
            }
        }
    }
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Resetting here lets the skill fire again on the next visit to this state.
        onetime = false;
    }
}

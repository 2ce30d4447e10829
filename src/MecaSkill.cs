/*
 * An animator state behaviour that fires a PlayerSkill once per state visit. On enter it finds the
 * PlayerSkill on the animator's root. On update, once the looped normalized time passes after, it
 * calls do_Skill and sets onetime, which OnStateExit clears.
 */
using UnityEngine;

public class MecaSkill : StateMachineBehaviour {

    public PlayerSkill pp;
    public Setup_Skill rskill;
    public float after;
    public bool onetime;
    public string set_false;
    int skill;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (pp == null)
        {
            pp = animator.transform.root.GetComponent<PlayerSkill>();

            skill = (int)rskill;

        }
    }
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        if (pp != null && !onetime)
        {
            if (skill != -1)
                if (stateInfo.normalizedTime % 1 > after)
                {
                    pp.do_Skill(skill);
                    onetime = true;
                }
        }
        if (set_false != string.Empty)
        {
            animator.SetBool(set_false, false);
        }
    }
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        onetime = false;
    }
}

// The value is the slot in PlayerSkill.skill; none (-1) means no skill.
public enum Setup_Skill
{
    none = -1,
    atk
}

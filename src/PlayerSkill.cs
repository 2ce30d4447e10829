/*
 * Holds a list of skills and runs one by index on request.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerSkill : MonoBehaviour 
{
	public List<Skill> skill = new List<Skill>();


	public void hit()
	{
		
	}
    public void do_Skill(int i)
    {
        // i must be a valid index into skill.
        skill[i].Action();
    }

	public void reskill()
	{
		
	}

	void Start()
	{
		
	}
	

	void Update()
	{
		
	}
}

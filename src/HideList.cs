/*
 * Shows one random or cycled variant from each of several GameObject groups. create hides every
 * member of the seven lists on1 to on7 and then activates one random member of each. Switch_one
 * steps through on1 using inon1 as a wrapping index and also hides base_one. Basic_switch flips
 * onoff to swap which of base_one and base_two is visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class hideList : MonoBehaviour {

    public List<GameObject> on1;
    public List<GameObject> on2;
    public List<GameObject> on3;
    public List<GameObject> on4;

    public List<GameObject> on5;
    public List<GameObject> on6;
    public List<GameObject> on7;


    /// <summary>
    /// Index of the on1 entry shown by Switch_one; it wraps to 0 after the last entry.
    /// </summary>
    public int inon1;
    public bool onoff;

    public List<GameObject> base_one;
    public List<GameObject> base_two;

  public  void create()
    {
        foreach (var item in on1)
        {
            item.SetActive(false);
        }
        foreach (var item in on2)
        {
            item.SetActive(false);
        }
        foreach (var item in on3)
        {
            item.SetActive(false);
        }
        foreach (var item in on4)
        {
            item.SetActive(false);
        }

        foreach (var item in on5)
        {
            item.SetActive(false);
        }
        foreach (var item in on6)
        {
            item.SetActive(false);
        }
        foreach (var item in on7)
        {
            item.SetActive(false);
        }



        // Random.Range with int arguments excludes the upper bound, so each pick lies in 0 to
        // Count-1; an empty list gives index 0 and throws.
        on1[Random.Range(0, on1.Count)].SetActive(true);
        on2[Random.Range(0, on2.Count)].SetActive(true);
        on3[Random.Range(0, on3.Count)].SetActive(true);
        on4[Random.Range(0, on4.Count)].SetActive(true);
          on5[Random.Range(0,on5.Count)].SetActive(true);
                 on6[Random.Range(0,on6.Count)].SetActive(true);
                  on7[Random.Range(0,on7.Count)].SetActive(true);

    }
    public void Switch_one()
    {

        foreach (var item in on1)
        {
            item.SetActive(false);
        }

        // With four entries and inon1 at 3, (3+1)%4 gives 0, so the cycle restarts at the first
        // entry; an empty on1 makes this a modulo by zero.
        inon1 = (inon1 + 1) % (on1.Count);
        on1[inon1].SetActive(true);

        foreach (var item in base_one)
        {
            item.SetActive(false);
        }
    }

    public void Basic_switch()
    {
        // onoff true means base_two is shown and base_one hidden; false reverses it.
        onoff =!onoff;
        if (onoff)
        {
            foreach (var item in base_one)
            {
                item.SetActive(false);
            }

            foreach (var item in base_two)
            {
                item.SetActive(true);
            }
        }
        else
        {
            foreach (var item in base_one)
            {
                item.SetActive(true);
            }
            foreach (var item in base_two)
            {
                item.SetActive(false);
            }

        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}

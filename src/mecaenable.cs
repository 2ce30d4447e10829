/*
 * Keeps value easing between 0 and 1, depending on whether the Animator's base layer is in the
 * state named "atk".
 */
using UnityEngine;

public class mecaenable : MonoBehaviour {
    public MonoBehaviour mono;
    public Animator meca;
    public string str;
    public float value;
    // Use this for initialization
    void Start () {
        meca = gameObject.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        int state = meca.GetCurrentAnimatorStateInfo(0).shortNameHash;
        if (state == Animator.StringToHash("atk"))
        {
           // MoveTowards with a step of deltaTime * 3 moves value by 3 per second, so going from 0
           // to 1 takes about a third of a second.
           value = Mathf.MoveTowards(value, 1, Time.deltaTime * 3);
        }
        else
        {
            value = Mathf.MoveTowards(value, 0, Time.deltaTime * 3);
        }

	}
}

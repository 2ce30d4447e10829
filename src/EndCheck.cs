/*
 * Every 0.1 s looks for objects tagged with the name of `tag`, and calls easy.me.Finish on each
 * check that finds none.
 */
using UnityEngine;

public class EndCheck : MonoBehaviour {

    public Tagg tag;

    void Start () {

        InvokeRepeating("Check",0.1f,0.1f);
	}

    public void Check()
    {
        var go = GameObject.FindGameObjectsWithTag(tag.ToString());

        if (go.Length == 0)
        {
            easy.me.Finish();
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}

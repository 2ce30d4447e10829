/*
 * Turns this object toward a target each frame, falling back to the player held by easy.me when no
 * target is set. Check_target gathers every info component except the one found under this
 * object's root. It keeps living ones whose bot flag differs from its own and picks the nearest
 * with Helpme.proche.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class LookAt : MonoBehaviour {

    public bool auto_look_player;
    public info inf;
    public GameObject target;
    public float speed_look=15;
    public bool fix_y=true;
    public GameObject child;

	// Use this for initialization
	void Start () {
        inf = transform.root.GetComponentInChildren<info>();
	}
    public void Check_target()
    {
        var ff = FindObjectsOfType<info>().ToList();
        ff.Remove(inf);
        ff = ff.Where(item => item.bot != inf.bot ).Where(item => !item.dead).ToList();
        List<GameObject> G = new List<GameObject>() ;
        G.AddRange(ff.Select(item => item.gameObject));
        if (G.Count != 0)
        {
            target = Helpme.proche(G, transform.position);
        }
    }

	
	// Update is called once per frame
	void Update () {
        if (target != null)
        {
            Vector3 ta = target.transform.position + new Vector3(0,1,0);
            // With fix_y the aim point takes this object's own height, so the turn stays level.
            if(fix_y)
                    ta.y=transform.position.y;
            if (Vector3.Distance(target.transform.position, transform.position) > 30)
            {
                transform.LookAt(ta);
            }
            else
            {
                transform.LookAt(ta);
                
            }
        }
        else
        {
            target = easy.me.iam;
        }
	}
}

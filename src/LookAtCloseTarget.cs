/*
 * Aims this object at the root's cible target when that target lies within 50 degrees of the
 * root's forward axis, and assigns this transform to ikk.hand_droite; otherwise it sets
 * hand_droite to null.
 */
using UnityEngine;

public class LookAtCloseTarget : MonoBehaviour {

    public cible cc;
    public Myik ikk;
    public Vector3 offset;
    public float angle;
	// Use this for initialization
	void Start () {
        if (transform.root.GetComponent<cible>() != null)
            cc = transform.root.GetComponent<cible>();
        if (transform.root.GetComponent<Myik>() != null)
            ikk = transform.root.GetComponent<Myik>();
	}
	
	// Update is called once per frame
	void Update () {
        if (cc != null && cc.Target != null)
        {
            Vector3 dir = transform.root.InverseTransformPoint(cc.Target.transform.position);
            // Atan2(x, z) of the target in root space gives its yaw from forward: a target
            // straight ahead gives 0, one directly to the right gives 90.
            angle = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
            if (Mathf.Abs(angle) < 50)
            {
                transform.LookAt(cc.Target.transform.position + offset);
                ikk.hand_droite = transform;
            }
            else
            {
                ikk.hand_droite = null;
            }
        }
        else
        {
            ikk.hand_droite = null;
        }
	}
}

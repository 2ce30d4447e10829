/*
 * Worker that carries resources by switching Animator layers. Entering a wood zone turns on layer
 * 1 and a gold zone layer 2. Reaching a town zone pays out, clears both layers and restores the
 * target cached in Start.
 */
using UnityEngine;

public class paysan : MonoBehaviour
{
   public Animator meca;
    public cible cib;
    public GameObject last;
public GameObject inthe_wood;
    public Tagg tag_wood;
    public Tagg tag_town;
    public Tagg tag_gold;
    public Skill use;
// Use this for initialization
void Start () {
	meca = gameObject.GetComponentInChildren<Animator> ();
        cib = gameObject.GetComponent<cible>();
        Debug.Log("ATTENTION PAYSAN RESET");
        // The Start of each worker sets manage.me.inlevel back to 0.
        manage.me.inlevel = 0;
        last = cib.Target;
	}

    public void active()
    {
    }
    public void Destactive()
    {
    }
    void Update ()
    {


    }
    public void Action()
    {
        Debug.Log("Action");
    }
    public void link()
    {
        LinkUi.me.mask_inverse(0);
    }
    public void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == tag_town.ToString())
        {
            // Only a layer weight of exactly 1 counts: layer 1 adds 10 wood and runs the skill,
            // and layer 2 only runs the skill.
            if(meca.GetLayerWeight(1) == 1)
            {
           manage.me.wood += 10;
            use.Action();
            }
            if (meca.GetLayerWeight(2) == 1)
            {
                use.Action();
            }
            meca.SetLayerWeight(1, 0);
            meca.SetLayerWeight(2, 0);
            cib.Target = last;
        }
        if (other.gameObject.tag == tag_gold.ToString())
        {
            meca.SetLayerWeight(1, 0);
            meca.SetLayerWeight(2, 1);
        }
        if (other.gameObject.tag == tag_wood.ToString())
        {
            inthe_wood = other.gameObject;
            meca.SetLayerWeight(1, 1);
            meca.SetLayerWeight(2, 0);
        }
    }
    public void OnTriggerExit(Collider Other)
    {
        // Leaving a wood zone forgets the tree kept in inthe_wood.
        if (Other.gameObject.tag == tag_wood.ToString())
        {
            inthe_wood = null;

        }
    }
}

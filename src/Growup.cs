/*
 * Shows the level, eases the player's scale toward lvl at 15 units per second and moves vv to the
 * offset stored for that level; grow raises lvl by one up to 50 and broadcasts a grow message to
 * the player's hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
public class Growup : MonoBehaviour
{
    public float y, z, g;
    public Text txt;
    public  Vector3[] camvv;
    public Transform vv;
    public int lvl;
    void Start ()
    {
	}
    void OnEnable()
    {
        
    }
    void OnDisable()
    {

    }
    void Teleport()
    {
        grow();
    }
	void Update ()
    {
        txt.text = "Level " + lvl;
        if (easy.me.scriptplayer == null)
        {
            return;
        }
        for (int i = 1; i < 52; i++)
        {
            // Entry k holds (0, y(k+1), -z(k+1)), so camvv needs at least 51 slots and each lvl
            // from 0 to 50 has one.
            camvv[i - 1] = new Vector3(0, (float)(y * i), (float)(z * i) *-1f);
        }
       
        float val = easy.me.scriptplayer.gameObject.transform.localScale.x;
        if (val != lvl)
        {
            val = Mathf.MoveTowards(val, lvl, Time.deltaTime*15f);
            easy.me.scriptplayer.gameObject.transform.localScale = new Vector3(val, val, val);
            
        }
        vv.transform.localPosition = camvv[lvl];
    }
    public void grow()
    {
        if (lvl == 50)
        {
            return;
        }
        lvl++;
        easy.me.scriptplayer.transform.root.BroadcastMessage("use_by_name", "grow", SendMessageOptions.DontRequireReceiver);
    }
}

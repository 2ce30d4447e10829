/*
 * Drops a random prefab from obj at height 25 over a random point inside the Cam_Look collider's
 * bounds. It reschedules itself with Invoke until easy.me.isfinish is set, and in Cooperation mode
 * it destroys itself instead.
 */
using UnityEngine;
public class CaisseDrop : MonoBehaviour
{
    public Collider collid;
    public GameObject[] obj;

    public bool only_one;

    public Vector2 speed = new Vector2(3,6);
    

    public int max = 5;

    // Start is called before the first frame update
    void Start()
    {
        if(manage.me.opt_mode==Mode_de_jeu.Cooperation)
        {
            Destroy(gameObject);
            return;
        }
        collid = GameObject.Find("Cam_Look").GetComponent<Collider>();    
        // The int overload of Random.Range gives a first delay of 3, 4 or 5 seconds.
        Invoke("Drop",Random.Range(3,6));
    }

    public void Drop()
    {
        if(easy.me.isfinish) return;
        // When max or more Bonus objects exist, nothing drops and a quicker retry is scheduled,
        // between speed.x/2 and speed.x seconds.
        if(!only_one)
        if(GameObject.FindObjectsOfType<Bonus>().Length>=max)
        {
            Invoke("Drop",Random.Range(speed.x/2,speed.x));
            return;
        }
        var rando = obj.Rand();
        Vector3 pos = collid.bounds.center;
        pos.x +=Random.Range(-collid.bounds.extents.x,collid.bounds.extents.x);
        pos.z +=Random.Range(-collid.bounds.extents.z,collid.bounds.extents.z);
        pos.y = 25;
        Instantiate(rando,pos,Quaternion.identity);
        if(!only_one)
        Invoke("Drop",Random.Range(speed.x,speed.y));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Loot object that is tagged Player and named after its iam index. rand runs every second, since
 * integer Random.Range(1, 2) returns 1. drop hands the index to invo.me, runs the skill and
 * removes the object.
 */
using UnityEngine;
public class PlayerLoot : MonoBehaviour {
	public Tagg tagg;
	public float speed;
	public int iam;
	public Collider2D coll;
	public Vector3 randpos;
public bool select;
public Skill use;
void Start () {
		Invoke ("rand", 1f);
        gameObject.tag = "Player";
        name = iam.ToString();
	}
	
	public void rand()
	{
		GameObject[] prewards = GameObject.FindGameObjectsWithTag (tagg.ToString ());
		
		MyExtentionMethod.Rand (prewards);
		
		Invoke ("rand", Random.Range (1, 2));
		coll = GameObject.Find ("ZONE").GetComponent<PolygonCollider2D>();
		
	}
	void Update () 
	{
		
	}
public void drop()
    {
            invo.me.drop_this_loot(iam);
            use.Action();
            Destroy(gameObject);
    }
}

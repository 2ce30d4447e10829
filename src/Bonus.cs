/*
 * A pickup that pays out once when something whose tag matches the name of the tags value touches
 * it, by trigger or by collision. Start counts it in manage.me.fake_need under index iam, so iam
 * must be a valid index there. OnHit adds random money and score, plays its sound, spawns obj for
 * 1.5 seconds and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Bonus : MonoBehaviour,Itake<Perso,float> 
{
    public GameObject obj;
    public bool Tank;

    public int weapon = -1;

    
    public int iam;

    Rigidbody rig;

    public bool ready;

    public Sonnore son ;

    public int score;
    public int money;
    public bool stop;

    public Tagg tags;
    

    public void takedmg(Perso p , float boost)
    {
            Debug.Log("take dmg Bonus");

  
    }

    IEnumerator Start()
	{
        manage.me.fake_need[iam]++;
        if (this.gameObject.GetComponent<Rigidbody>() != null)
        {
            this.rig = this.gameObject.GetComponent<Rigidbody>();

        }
        yield return new WaitForSeconds(2);
    }

 

    public void hitme()
    {
        OnHit();
    }
    public void OnHit()
    {
        // ready blocks a second payout from another contact in the same frame, because Destroy
        // only takes effect at the end of the frame.
        if(!ready)
        {
            ready = true;

            // The int Random.Range leaves out its top value, so money 10 gives 10 to 19, and money
            // 0 gives 0.
            manage.me.money += Random.Range(money, money*2);
            easy.me.score += Random.Range(score, score*2);
            Sonman.me.play_sound(son, this.transform.position);
            
            if(obj!=null)
            {
                var mine = Instantiate(obj, this.transform.position, this.transform.rotation);
                Destroy(mine,1.5f);
            }
                

            Destroy(this.gameObject);
        }
    }



  

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag(tags.ToString()))
        {
            hitme();
        }
    }

   

    void OnCollisionEnter(Collision Other)
    {
        if(Other.collider.CompareTag(tags.ToString()))
        {

            hitme();
        }

        if( this.rig !=null)
            stop = true;
    }



    void OnCollisionExit(Collision Other)
    {
        stop = false;
    }

    void After_hit()
    {
    }

    

	// Update is called once per frame
	void Update()
	{
	
	}
}

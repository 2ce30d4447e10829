/*
 * Adds money to manage.me.money at random intervals. Start caches an info found under the object's
 * root, starts a coroutine that restarts itself, and can schedule the object's destruction; Update
 * stops the coroutine once easy.me.isfinish is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bluff : MonoBehaviour
{
    public float duration = -1;
    public bool player;
    private info inf;
    public int money;
    public int gemme;
    public int wood;
    public int food;
    public int Gatk;
    public int Gdef;
    public int Gmatk;
    public Vector2 auto = new Vector2(1,1);
    // Start is called before the first frame update
    void Start()
    {
        if (transform.root.GetComponentInChildren<info>() != null)
        {
            inf = transform.root.GetComponentInChildren<info>();
            
        }
        StartCoroutine("routine");
        // The default of -1 keeps the object alive; any other value, such as 3, destroys it 3
        // seconds after Start.
        if (duration != -1)
        {
            Destroy(gameObject, duration);
        }
    }

    public IEnumerator routine()
    {
        var ff = Random.Range(auto.x, auto.y);
        yield return new WaitForSeconds(ff);
      
            manage.me.money += money;
       
            StartCoroutine("routine");
       
    }
    // Update is called once per frame
    void Update()
    {
        if (easy.me.isfinish)
        {
            StopAllCoroutines();
        }
    }

  
}

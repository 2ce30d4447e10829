/*
 * Gives an object a life count that drops with damage calls and collisions, and removes non-player
 * objects once life falls below zero.
 */
using UnityEngine;

public class Obj_Explo : MonoBehaviour
{
    public bool player;
    public int life = 50;

    public void takedmg(int dmg)
    {
        life -= dmg;
        // Life must go below zero: with 50 life, a hit of 50 leaves 0 and keeps the object, while
        // a hit of 51 destroys it.
        if (life < 0)
        {
            if (player)
            {
            }
            else
            if (!player)
            {
                Destroy(gameObject);
            }
        }
        else
        {
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.contacts.Length > 0)
        {
            life--;
            if (life < 0)
            {
                // Once life is negative, each later contact adds 77 to 110 to the score.
                easy.me.score += Random.Range(77, 111);
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Plays feedback when this object falls below y -10 or collides with an object of the configured
 * tag, and ends the game on contact with easy.me.player. onetime acts as a cooldown: it is set
 * when feedback fires and cleared by After reset_after seconds later, so repeated hits within that
 * window are ignored.
 */
using UnityEngine;

public class OnCollider : MonoBehaviour
{
	// Use this for initialization
    public bool debug;
    public string brodcast;
    public bool onetime;
    public Sonnore sonne;
    public Tagg tagg;
    public float reset_after = 0.5f;
    /// <summary>
    /// -1 means no particle; any other value is passed as the particle index to
    /// easy.me.Draw_Particule.
    /// </summary>
    public int easy_particle=-1;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!onetime)
        {
            if (transform.position.y < -10)
            {
                onetime = true;
                Invoke("After", reset_after);
                if (easy_particle != -1)
                {
                    easy.me.Draw_Particule(transform, easy_particle, 10);
                }
                Sonman.me.play_sound(sonne, transform.position);



            }

        }
    }

    public void After()
    {
        onetime = false;
    }

    public void OnCollisionEnter(Collision o)
    {

        if (o.gameObject == easy.me.player)
        {


            easy.me.Finish();
            Debug.Log("J4AI TOUCHER LE JOUEUR");

        }

            // The Tagg enum name is matched against tag strings, so each enum name used must match
            // a defined tag.
            if (o.gameObject.CompareTag(tagg.ToString()))
            {
                if (onetime)
                {
                    return;
                }
                onetime = true;
                if (debug)
                {
                    Debug.Log("OnCollisionEnter");
                }
                Invoke("After", reset_after);
                if (easy_particle != -1)
                {
                    easy.me.Draw_Particule(transform, easy_particle, 10);
                }
                Sonman.me.play_sound(sonne, transform.position);
                if (brodcast != null)
                {
                    o.transform.root.BroadcastMessage(brodcast, SendMessageOptions.DontRequireReceiver);
                }
            }
    }
}

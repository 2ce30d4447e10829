/*
 * Plays the bonus sound when the object hits something tagged Deco, at most once per 3 seconds and
 * not during the first 3 seconds.
 */
using UnityEngine;

public class Impact : MonoBehaviour
{
    public bool ready;
    public ForceMode forceMode;
    public float minForce = 25.0f;
    public float maxForce = 50.0f;
    void Start()
    {
        Invoke("after", 3f);
    }
    void Update()
    {
    }
    public void after()
    {
        ready = true;
    }
    public void OnCollisionEnter(Collision Other)
    {
        if (!ready)
        {
            return;
        }
        Debug.Log("Impact" + Other.gameObject.tag);
        if (Other.gameObject.tag == "Deco")
        {
            // Clearing ready until after runs again gives the 3 second cooldown.
            ready = false;
            Invoke("after", 3f);
           
            Sonman.me.play_sound(Sonnore.bonus, transform.position);
        }
    }
}

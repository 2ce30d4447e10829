/*
 * Decides at start, from the atstart choice, whether its object stays active. The test is time
 * since level load, local x position, or the easy.me finish flag.
 */
using UnityEngine;

public class Sactive : MonoBehaviour
{
    [SerializeField]
    public enum Do
    {
        time, Distance, rand, isfinish, pow, life, nothing
    }
    public Do atstart;
    public Do inupdate;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("fake", 0.1f, 0.1f);
        if (atstart == Do.time)
        {
            // Objects started more than 2.5 seconds into the level are hidden, and earlier ones
            // are switched on.
            if (Time.timeSinceLevelLoad > 2.5f)
            { gameObject.SetActive(false); }
            else
            {
                gameObject.SetActive(true);
            }
        }
        else if (atstart == Do.Distance)
        {
            // Only objects placed at a local x of -10 or less stay active.
            if (transform.localPosition.x > -10)
            {
                gameObject.SetActive(false);
            }
        }
        else if (atstart == Do.isfinish)
        {
            if (easy.me.isfinish)
            {
                gameObject.SetActive(false);
            }
        }
        else if (atstart == Do.pow || atstart == Do.life)
        {

        }
    }
    void fake()
    {

    }
}

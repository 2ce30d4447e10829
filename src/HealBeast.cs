using UnityEngine;

public class HealBeast : MonoBehaviour
{
    public CharacterController cc;
    public Collider collid;
    public GameObject heal;
    public Basic_anim bas;
    public bool ready;
	void Start ()
    {
	}
	
	void Update ()
    {
        // Heal works only while the player stands in the trigger and the game is not finished.
        if (ready && !easy.me.isfinish && ETCInput.GetButtonDown("heal"))
        {
            GetComponent<Animation>().Play("open");
            GameObject[] spawns = GameObject.FindGameObjectsWithTag("Respawn");
            Debug.Log(spawns.Length);
           var tt = Instantiate(heal, transform.position, Quaternion.identity);
            Destroy(tt, 5);
            easy.me.score += UnityEngine.Random.Range(150, 300);
            // The collider stays off for 1.5 s, until after re-enables it, which keeps the player
            // out of the trigger meanwhile; switching it off raises no trigger exit, so ready is
            // cleared here.
            collid.enabled = false;
            ready = false;
            Invoke("after", 1.5f);
            
        }
	}
    /// <summary>
    /// Re-enables the trigger, swaps the object through Fast_Replace and plays the close animation.
    /// </summary>
    public void after()
    {
        collid.enabled = true;
        gameObject.GetComponent<Fast_Replace>().Replace();
        GetComponent<Animation>().Play("close");
    }
    public void OnTriggerEnter(Collider Other)
    {

        if (Other.gameObject.CompareTag("Player"))
        {

            ready = true;
        }
    }
    public void OnTriggerExit(Collider Other)
    {

        if (Other.gameObject.CompareTag("Player"))
        {

            ready = false;
        }
    }
}

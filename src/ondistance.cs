using UnityEngine;

public class ondistance : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; destroyed once farther than 25 units from easy.me.player.
        float dis = Vector3.Distance(transform.position, easy.me.player.transform.position);
        if (dis > 25)
        {
            Debug.Log("We Lost Lionne");
            Destroy(gameObject);
        }
    }
}

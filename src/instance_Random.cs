using UnityEngine;

public class instance_Random : MonoBehaviour
{
    public GameObject[] all;

    void Start()
    {
        // Makes one of the models at random as a child.
        if (all.Length != 0)
        {
            GameObject go = Instantiate(all.Rand(), transform.position, transform.rotation);
            go.transform.SetParent(transform);
            go.SetActive(true);
        }
    }
}

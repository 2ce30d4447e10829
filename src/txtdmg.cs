using UnityEngine;
using UnityEngine.UI;

public class txtdmg : MonoBehaviour
{
    public string st;
    public bool iscritique;
    public Text txt;
    public float speed = 1.5f;
    public float life = 1;

    void Start()
    {
        txt = GetComponentInChildren<Text>();
        Destroy(gameObject, life);
    }

    void Update()
    {
        // st and iscritique are set just after Instantiate, so the text is written each frame.
        if (txt != null)
        {
            txt.text = st;
            if (iscritique)
            {
                txt.color = Color.red;
            }
        }
        transform.position += Vector3.up * speed * Time.deltaTime;
    }
}
